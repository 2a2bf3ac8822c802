#!/usr/bin/env bash
# Builds if needed, starts the SQL Server and mail server stand-ins, fastcgi-mono-server4 and nginx, and prints the login URL.
# Ports: WEB_PORT (8080), FCGI_PORT (9000); the SQL Server stand-in's port is in stubs/SqlServer/App.config
# and in 004_IxtalixWebView/web.config's ConnectionString.
set -e
# The servers started here must not inherit descriptors of the caller (a lock, say).
for fd in $(ls /proc/$$/fd); do [ "$fd" -gt 2 ] && eval "exec $fd>&-" 2>/dev/null || true; done
cd "$(dirname "$0")"
ROOT=$(pwd)
RUN=$ROOT/run
WEB_PORT=${WEB_PORT:-8080}
FCGI_PORT=${FCGI_PORT:-9000}
export MONO_IOMAP=all
mkdir -p "$RUN"
dotnet build Ixtalix.sln -v q -nologo > "$RUN/build.log" || { cat "$RUN/build.log"; exit 1; }

if ! pgrep -f "SqlServer.exe" > /dev/null; then
    nohup mono stubs/SqlServer/bin/Debug/net48/SqlServer.exe > "$RUN/sqlserver.log" 2>&1 &
fi
if ! pgrep -f "MailServer.exe" > /dev/null; then
    nohup mono stubs/MailServer/bin/Debug/net48/MailServer.exe > "$RUN/mailserver.log" 2>&1 &
fi
if ! pgrep -f "fastcgi-mono-server4.*$FCGI_PORT" > /dev/null; then
    # A copy of the packaged server, so that Mono reads host/'s .config beside it.
    cp -L /usr/lib/mono/4.5/fastcgi-mono-server4.exe "$RUN/"
    cp host/fastcgi-mono-server4.exe.config "$RUN/"
    nohup mono "$RUN/fastcgi-mono-server4.exe" /applications=/:"$ROOT/004_IxtalixWebView" /socket=tcp:127.0.0.1:$FCGI_PORT /printlog=false > "$RUN/fastcgi.log" 2>&1 &
fi
sed -e "s|@RUN@|$RUN|g" -e "s|@WEBROOT@|$ROOT/004_IxtalixWebView|g" -e "s|@WEB_PORT@|$WEB_PORT|g" -e "s|@FCGI_PORT@|$FCGI_PORT|g" host/nginx.conf > "$RUN/nginx.conf"
if [ -f "$RUN/nginx.pid" ] && kill -0 "$(cat "$RUN/nginx.pid")" 2>/dev/null; then
    nginx -c "$RUN/nginx.conf" -s reload
else
    nginx -c "$RUN/nginx.conf"
fi
for i in $(seq 1 100); do
    if (exec 3<>/dev/tcp/127.0.0.1/14330) 2>/dev/null; then break; fi
    sleep 0.2
done
echo "Ixtalix is running: http://127.0.0.1:$WEB_PORT/View/Login.aspx"
