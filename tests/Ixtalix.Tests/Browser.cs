using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web.Script.Serialization;

namespace Ixtalix.Tests {
    // Drives the running site as a browser does: GET a page, keep its form, post DirectEvents and DirectMethods.
    public class Browser {
        readonly string site;
        /// <summary>
        /// The cookies hold the session, so one Browser is one logged-in user.
        /// </summary>
        readonly CookieContainer cookies = new CookieContainer();
        readonly Dictionary<string, string> form = new Dictionary<string, string>();
        readonly Dictionary<string, object> selections = new Dictionary<string, object>();
        /// <summary>
        /// Read from the page's Ext.net script; null when the page has none.
        /// </summary>
        string eventTarget;
        public string Url { get; private set; }
        public string Html { get; private set; }

        public Browser(string site) { this.site = site; }

        /// <summary>
        /// Rebuilds the form from the new page and drops all earlier values and selections, so
        /// anything set before must be set again.
        /// </summary>
        public string Get(string path) {
            HttpWebResponse r = Send("GET", path, null, false);
            Html = Read(r);
            Url = r.ResponseUri.PathAndQuery;
            form.Clear();
            selections.Clear();
            foreach (Match m in Regex.Matches(Html, "<input [^>]*>")) {
                string name = Attr(m.Value, "name");
                if (name == null) continue;
                string type = Attr(m.Value, "type") ?? "text";
                if (type == "submit") continue;
                // Unchecked boxes and radios are not posted, as in a browser; checked ones without
                // a value post "on".
                if ((type == "checkbox" || type == "radio") && !m.Value.Contains(" checked")) continue;
                form[name] = WebUtility.HtmlDecode(Attr(m.Value, "value") ?? (type == "checkbox" || type == "radio" ? "on" : ""));
            }
            // An option counts as chosen only when " selected" directly follows its value
            // attribute; otherwise the select posts empty.
            foreach (Match m in Regex.Matches(Html, "<select [^>]*name=\"([^\"]+)\"[^>]*>(.*?)</select>", RegexOptions.Singleline)) {
                Match sel = Regex.Match(m.Groups[2].Value, "<option value=\"([^\"]*)\" selected");
                form[m.Groups[1].Value] = sel.Success ? WebUtility.HtmlDecode(sel.Groups[1].Value) : "";
            }
            // The lazy match makes each textarea end at its own closing tag.
            foreach (Match m in Regex.Matches(Html, "<textarea [^>]*name=\"([^\"]+)\"[^>]*>(.*?)</textarea>", RegexOptions.Singleline)) {
                form[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Value);
            }
            Match target = Regex.Match(Html, "Ext.net.eventTarget=\"([^\"]+)\"");
            eventTarget = target.Success ? target.Groups[1].Value : null;
            return Html;
        }

        static string Attr(string tag, string name) {
            // Requiring whitespace first keeps "name" from matching inside "data-name".
            Match m = Regex.Match(tag, "\\s" + name + "=\"([^\"]*)\"");
            return m.Success ? m.Groups[1].Value : null;
        }

        public void Set(string name, string value) { form[name] = value; }
        /// <summary>
        /// Off removes the field, because an unchecked box is not posted.
        /// </summary>
        public void Check(string name, bool on) { if (on) form[name] = "on"; else form.Remove(name); }
        public string Field(string name) { string v; return form.TryGetValue(name, out v) ? v : null; }

        public Answer DirectEvent(string target, string eventName = "Click", Dictionary<string, object> extraParams = null) {
            return Post(new Dictionary<string, object> { { "target", target }, { "event", eventName }, { "params", extraParams ?? new Dictionary<string, object>() } });
        }

        // A DirectEvent with a file chosen in a FileUploadField: the form goes as multipart/form-data.
        public Answer DirectEvent(string target, string fileField, string fileName, byte[] content, Dictionary<string, object> extraParams = null) {
            return Post(new Dictionary<string, object> { { "target", target }, { "event", "Click" }, { "params", extraParams ?? new Dictionary<string, object>() } }, fileField, fileName, content);
        }

        public Answer Refresh(string store, int start = 0, int limit = 20) {
            return Post(new Dictionary<string, object> { { "store", store }, { "start", start }, { "limit", limit }, { "params", new Dictionary<string, object>() } });
        }

        // A store refresh with its BaseParams.
        public Answer Refresh(string store, Dictionary<string, object> baseParams, int start = 0, int limit = 20) {
            return Post(new Dictionary<string, object> { { "store", store }, { "start", start }, { "limit", limit }, { "params", baseParams } });
        }

        // The client's store.save(): the edited records go back and raise AfterRecordUpdated.
        public Answer Save(string store, params Dictionary<string, object>[] records) {
            return Post(new Dictionary<string, object> { { "store", store }, { "save", records }, { "params", new Dictionary<string, object>() } });
        }

        // The rows selected in a grid, posted (as the client does) with the DirectEvents that follow.
        public void Select(string grid, params object[] recordIds) {
            // Each id is posted as [id as text, row index].
            selections[grid] = recordIds.Select((id, i) => new object[] { Convert.ToString(id), i }).ToArray();
        }

        // An ordinary postback, as a server Click does; returns the body (an export's file).
        public byte[] PostBack(string target, out string contentType) {
            // Sent without the X-Ext-Net header, so the page answers as an ordinary postback.
            Dictionary<string, string> data = new Dictionary<string, string>(form);
            data["__EVENTTARGET"] = target;
            data["__EVENTARGUMENT"] = "";
            string body = string.Join("&", data.Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value ?? "")));
            HttpWebResponse r = Send("POST", Url, body, false);
            contentType = r.ContentType;
            using (MemoryStream ms = new MemoryStream()) {
                r.GetResponseStream().CopyTo(ms);
                return ms.ToArray();
            }
        }

        // Logs in through the login page as a user does; the answer's Redirect is null when refused.
        public Answer LogIn(string user, string password) {
            Get("/View/Login.aspx");
            Set("TxtUserName", user);
            Set("TxtPwd", password);
            return DirectEvent("BtnLogin");
        }

        public Answer DirectMethod(string method, params object[] args) {
            return Post(new Dictionary<string, object> { { "method", method }, { "args", args } });
        }

        // A DirectMethod posted with a file chosen in the page's file field (the whole form goes as multipart).
        public Answer DirectMethod(string method, string fileField, string fileName, byte[] content) {
            return Post(new Dictionary<string, object> { { "method", method }, { "args", new object[0] } }, fileField, fileName, content);
        }

        // What a page's plain file input sends to an upload handler: the file as multipart field Filedata, in this session.
        public string Upload(string path, string fileName, byte[] content) {
            string type;
            byte[] body = Multipart(new Dictionary<string, string>(), "Filedata", fileName, content, out type);
            HttpWebResponse r = Send("POST", path, body, type, false);
            if (r.StatusCode != HttpStatusCode.OK) throw new InvalidOperationException(r.StatusCode + ": " + Read(r));
            return Read(r);
        }

        // A plain form's submit button pressed with a file chosen in its file input; returns the page.
        public string Submit(string button, string fileField, string fileName, byte[] content) {
            Dictionary<string, string> data = new Dictionary<string, string>(form);
            data[button] = "";
            string type;
            return Read(Send("POST", Url, Multipart(data, fileField, fileName, content, out type), type, false));
        }

        static byte[] Multipart(Dictionary<string, string> fields, string fileField, string fileName, byte[] content, out string contentType) {
            string boundary = "----ixtalix" + Guid.NewGuid().ToString("N");
            MemoryStream body = new MemoryStream();
            Action<string> write = t => { byte[] b = Encoding.UTF8.GetBytes(t); body.Write(b, 0, b.Length); };
            foreach (KeyValuePair<string, string> p in fields) write("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + p.Key + "\"\r\n\r\n" + p.Value + "\r\n");
            write("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + fileField + "\"; filename=\"" + fileName + "\"\r\nContent-Type: application/octet-stream\r\n\r\n");
            body.Write(content, 0, content.Length);
            write("\r\n--" + boundary + "--\r\n");
            contentType = "multipart/form-data; boundary=" + boundary;
            return body.ToArray();
        }

        Answer Post(Dictionary<string, object> argument, string fileField = null, string fileName = null, byte[] content = null) {
            Dictionary<string, string> data = new Dictionary<string, string>(form);
            // The page's Ext.net target; the control that fires is named in the argument JSON.
            data["__EVENTTARGET"] = eventTarget;
            // Selections go with every post until the next Get. An argument that sets its own
            // keeps it.
            if (selections.Count > 0 && !argument.ContainsKey("selections")) argument["selections"] = new Dictionary<string, object>(selections);
            data["__EVENTARGUMENT"] = new JavaScriptSerializer().Serialize(argument);
            HttpWebResponse r;
            if (fileField == null) {
                r = Send("POST", Url, string.Join("&", data.Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value ?? ""))), true);
            } else {
                string type;
                byte[] body = Multipart(data, fileField, fileName, content, out type);
                r = Send("POST", Url, body, type, true);
            }
            string text = Read(r);
            // Ajax posts do not follow redirects, so a redirect (as after login) returns only
            // Redirect, with no delta.
            if (r.StatusCode == HttpStatusCode.Redirect || r.StatusCode == HttpStatusCode.Found) {
                return new Answer { Redirect = r.Headers["Location"] };
            }
            if (r.StatusCode != HttpStatusCode.OK) throw new InvalidOperationException(r.StatusCode + ": " + text);
            // MaxJsonLength is raised so large store answers deserialize past
            // JavaScriptSerializer's default limit.
            Answer a = new Answer(new JavaScriptSerializer { MaxJsonLength = int.MaxValue }.DeserializeObject(text) as Dictionary<string, object>);
            // Hidden values set by the server go back into the form, so the next post carries
            // them.
            foreach (KeyValuePair<string, object> h in a.Hidden) form[h.Key] = (string)h.Value;
            foreach (KeyValuePair<string, Dictionary<string, object>> c in a.Controls) {
                object v;
                // Only fields the page already has are updated; a returned value overwrites
                // whatever the test set there.
                if (c.Value.TryGetValue("value", out v) && form.ContainsKey(c.Key)) form[c.Key] = Convert.ToString(v);
            }
            return a;
        }

        HttpWebResponse Send(string method, string path, string body, bool ajax) {
            return Send(method, path, body == null ? null : Encoding.UTF8.GetBytes(body), "application/x-www-form-urlencoded; charset=utf-8", ajax);
        }

        HttpWebResponse Send(string method, string path, byte[] bytes, string contentType, bool ajax) {
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(path.StartsWith("http") ? path : site + path);
            req.Method = method;
            req.CookieContainer = cookies;
            // Page loads follow redirects, so Url ends at the final page.
            req.AllowAutoRedirect = !ajax;
            // 300000 ms, i.e. five minutes.
            req.Timeout = 300000;
            if (ajax) req.Headers["X-Ext-Net"] = "delta";
            if (bytes != null) {
                req.ContentType = contentType;
                using (Stream s = req.GetRequestStream()) s.Write(bytes, 0, bytes.Length);
            }
            try {
                return (HttpWebResponse)req.GetResponse();
            } catch (WebException e) when (e.Response != null) {
                return (HttpWebResponse)e.Response;
            }
        }

        static string Read(HttpWebResponse r) {
            using (StreamReader sr = new StreamReader(r.GetResponseStream(), Encoding.UTF8)) return sr.ReadToEnd();
        }
    }

    public class Answer {
        public string Redirect;
        public Dictionary<string, object> Hidden = new Dictionary<string, object>();
        public Dictionary<string, Dictionary<string, object>> Controls = new Dictionary<string, Dictionary<string, object>>();
        public List<Dictionary<string, object>> Commands = new List<Dictionary<string, object>>();

        public Answer() { }
        /// <summary>
        /// Expects hidden, plus delta with controls and commands; any other shape throws.
        /// </summary>
        public Answer(Dictionary<string, object> json) {
            Hidden = (Dictionary<string, object>)json["hidden"];
            Dictionary<string, object> delta = (Dictionary<string, object>)json["delta"];
            foreach (KeyValuePair<string, object> c in (Dictionary<string, object>)delta["controls"]) Controls[c.Key] = (Dictionary<string, object>)c.Value;
            foreach (object c in (object[])delta["commands"]) Commands.Add((Dictionary<string, object>)c);
        }

        // The texts of the messages, notifications and errors shown.
        public string Messages { get { return string.Join("\n", Commands.Where(c => c.ContainsKey("msg")).Select(c => c["msg"])); } }

        // The rows and total a store was given.
        public List<Dictionary<string, object>> Rows(string store, out int total) {
            // Uses the last store command for the id, so a later refresh in the same answer wins.
            // Throws when there is none.
            Dictionary<string, object> c = Commands.Last(x => (string)x["type"] == "store" && (string)x["id"] == store);
            total = Convert.ToInt32(c["total"]);
            return ((object[])c["rows"]).Cast<Dictionary<string, object>>().ToList();
        }

        public bool Has(string type) { return Commands.Any(c => (string)c["type"] == type); }

        public object State(string control, string property) {
            Dictionary<string, object> c;
            object v;
            return Controls.TryGetValue(control, out c) && c.TryGetValue(property, out v) ? v : null;
        }
    }
}
