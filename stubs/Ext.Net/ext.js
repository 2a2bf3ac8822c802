/* Stand-in for Ext.NET 1.x's client side: posts DirectEvents and DirectMethods with the form and applies the answer. */
var Ext = window.Ext || {};
Ext.net = Ext.net || {};
(function (N) {
    function el(id) { return document.getElementById(id); }
    function input(id) { return el(id + '_input') || el(id); }
    N.onReady = function (fn) { if (document.readyState !== 'loading') fn(); else document.addEventListener('DOMContentLoaded', fn); };
    N.show = function (id) { var e = el(id); if (e) { e.style.display = ''; } };
    N.hide = function (id) { var e = el(id); if (e) { e.style.display = 'none'; } };
    N.toggleMenu = function (id) { var e = el(id); if (e) { e.style.display = e.style.display === 'none' ? '' : 'none'; } };
    N.activateTab = function (tp, tab) {
        var strip = el(tp + '_strip'), bodies = el(tp + '_bodies');
        Array.prototype.forEach.call(strip.children, function (a) { a.className = 'x-tab' + (a.getAttribute('data-tab') === tab ? ' x-tab-active' : ''); });
        Array.prototype.forEach.call(bodies.children, function (b) { b.style.display = b.id === tab ? '' : 'none'; });
    };
    N.addTab = function (tp, tab, title, url) {
        if (!el(tab)) {
            var a = document.createElement('a');
            a.href = '#'; a.className = 'x-tab'; a.setAttribute('data-tab', tab);
            a.innerHTML = title + ' <span class="x-tab-close">×</span>';
            a.onclick = function (ev) {
                if (ev.target.className === 'x-tab-close') { a.parentNode.removeChild(a); var b = el(tab); b.parentNode.removeChild(b); var first = el(tp + '_strip').children[0]; if (first) N.activateTab(tp, first.getAttribute('data-tab')); }
                else N.activateTab(tp, tab);
                return false;
            };
            el(tp + '_strip').appendChild(a);
            var body = document.createElement('div');
            body.id = tab; body.className = 'x-panel x-tab-body';
            body.innerHTML = '<iframe class="x-frame" frameborder="0" src="' + url + '"></iframe>';
            el(tp + '_bodies').appendChild(body);
        }
        N.activateTab(tp, tab);
    };
    function dialog(title, msg, buttons) {
        var d = document.createElement('div');
        d.className = 'x-msg';
        d.innerHTML = '<div class="x-header"><span class="x-title"></span></div><div class="x-body"></div><div class="x-buttons"></div>';
        d.querySelector('.x-title').innerHTML = title || '';
        d.querySelector('.x-body').innerHTML = msg || '';
        (buttons && buttons.length ? buttons : [{ text: '确定' }]).forEach(function (b) {
            var btn = document.createElement('button');
            btn.type = 'button'; btn.innerHTML = b.text;
            btn.onclick = function () { document.body.removeChild(d); if (b.handler) { (new Function(b.handler))(); } };
            d.querySelector('.x-buttons').appendChild(btn);
        });
        document.body.appendChild(d);
    }
    N.alert = dialog;
    N.notify = function (title, html) {
        var d = document.createElement('div');
        d.className = 'x-notify';
        d.innerHTML = '<div class="x-title"></div><div class="x-body"></div>';
        d.querySelector('.x-title').innerHTML = title || '';
        d.querySelector('.x-body').innerHTML = html || '';
        document.body.appendChild(d);
        setTimeout(function () { if (d.parentNode) d.parentNode.removeChild(d); }, 4000);
    };
    N.run = function (commands, result) {
        (commands || []).forEach(function (c) {
            if (c.type === 'msg') dialog(c.title, c.msg, c.buttons);
            else if (c.type === 'notify') N.notify(c.title, c.msg);
            else if (c.type === 'error') dialog('错误', c.msg);
            else if (c.type === 'script') (new Function(c.script))();
            else if (c.type === 'redirect') window.location.href = c.url;
            else if (c.type === 'result' && result) result.value = c.value;
        });
    };
    N.applyState = function (id, s) {
        var e = el(id);
        if (!e) return;
        if ('hidden' in s) e.style.display = s.hidden ? 'none' : '';
        if ('disabled' in s) { var i = input(id); if (i !== e || /INPUT|SELECT|TEXTAREA/.test(e.tagName)) i.disabled = s.disabled; if (el(id + '_btn')) el(id + '_btn').disabled = s.disabled; }
        if ('title' in s && el(id + '_title')) el(id + '_title').innerHTML = s.title || '';
        if ('html' in s && el(id + '_html')) el(id + '_html').innerHTML = s.html || '';
        if ('options' in s) { var sel = input(id), cur = sel.value; sel.innerHTML = ''; JSON.parse(s.options).forEach(function (o) { var op = document.createElement('option'); op.value = o[0]; op.textContent = o[1]; sel.appendChild(op); }); sel.value = cur; }
        if ('value' in s) input(id).value = s.value === null ? '' : s.value;
        if ('checked' in s) input(id).checked = s.checked;
        if ('readOnly' in s && input(id) !== e) input(id).readOnly = s.readOnly;
        if ('text' in s) { var t = e.querySelector('.x-text'); if (t) t.innerHTML = s.text || ''; else e.textContent = s.text || ''; }
    };
    N.post = function (arg, done) {
        var form = document.forms[0], data = new FormData(form);
        data.set('__EVENTTARGET', N.eventTarget);
        data.set('__EVENTARGUMENT', JSON.stringify(arg));
        N.busy = (N.busy || 0) + 1;
        return fetch(form.action || location.href, { method: 'POST', body: data, headers: { 'X-Ext-Net': 'delta' }, credentials: 'same-origin' })
            .then(function (r) {
                if (r.redirected) { window.location.href = r.url; return null; }
                return r.text().then(function (t) {
                    if (!r.ok) throw new Error(t.replace(/<[^>]*>/g, ' ').replace(/\s+/g, ' ').substring(0, 500));
                    return JSON.parse(t);
                });
            })
            .then(function (resp) {
                if (!resp) return;
                Object.keys(resp.hidden || {}).forEach(function (k) { var h = form.elements[k]; if (h) h.value = resp.hidden[k]; });
                var ctl = resp.delta.controls;
                Object.keys(ctl).forEach(function (id) { N.applyState(id, ctl[id]); });
                var result = {};
                N.run(resp.delta.commands, result);
                if (done) done(result.value);
            })
            .catch(function (err) { dialog('错误', String(err.message || err)); })
            .then(function () { N.busy--; });
    };
    N.directEvent = function (target, name, params, before, mask) {
        if (before && before() === false) return;
        return N.post({ target: target, event: name, params: params });
    };
    N.proxy = function (ns, name) {
        var o = window;
        ns.split('.').forEach(function (p) { o = o[p] = o[p] || {}; });
        o[name] = function () {
            var args = Array.prototype.slice.call(arguments), opts = {};
            if (args.length && args[args.length - 1] && typeof args[args.length - 1] === 'object' && (args[args.length - 1].success || args[args.length - 1].failure)) opts = args.pop();
            return N.post({ method: name, args: args }, opts.success);
        };
    };
    document.addEventListener('click', function (ev) {
        Array.prototype.forEach.call(document.querySelectorAll('.x-button > .x-menu'), function (m) {
            if (!m.parentNode.contains(ev.target) || (ev.target.closest && ev.target.closest('.x-menuitem'))) m.style.display = 'none';
        });
    });
    Ext.getCmp = function (id) {
        return {
            id: id,
            show: function () { N.show(id); }, hide: function () { N.hide(id); },
            getValue: function () { var i = input(id); return i.type === 'checkbox' ? i.checked : i.value; },
            setValue: function (v) { var i = input(id); if (i.type === 'checkbox') i.checked = !!v; else i.value = v; },
            reset: function () { this.setValue(''); },
            setTitle: function (t) { N.applyState(id, { title: t }); },
            setText: function (t) { N.applyState(id, { text: t }); },
            update: function (h) { N.applyState(id, { html: h }); },
            fireEvent: function (name) { var b = el(id + '_btn') || el(id); if (b) b.click(); },
            el: el(id)
        };
    };
})(Ext.net);
