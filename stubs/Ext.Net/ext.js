/* Stand-in for Ext.NET 1.x's client side: posts DirectEvents and DirectMethods with the form and applies the answer. */
var Ext = window.Ext || {};
Ext.net = Ext.net || {};
(function (N) {
    function el(id) { return document.getElementById(id); }
    function input(id) { return el(id + '_input') || el(id); }
    N.onReady = function (fn) { if (document.readyState !== 'loading') fn(); else document.addEventListener('DOMContentLoaded', fn); };
    N.showHandlers = {};
    N.onShow = function (id, fn) { N.showHandlers[id] = fn; };
    N.show = function (id) { var e = el(id); if (e) { var was = e.style.display === 'none'; e.style.display = ''; if (was && N.showHandlers[id]) N.showHandlers[id].call(Ext.getCmp(id)); } };
    N.hideHandlers = {};
    N.onHide = function (id, fn) { N.hideHandlers[id] = fn; };
    N.hide = function (id) { var e = el(id); if (e) { var was = e.style.display !== 'none'; e.style.display = 'none'; if (was && N.hideHandlers[id]) N.hideHandlers[id].call(Ext.getCmp(id)); } };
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
    N.run = function (commands, result, failure) {
        (commands || []).forEach(function (c) {
            if (c.type === 'msg') dialog(c.title, c.msg, c.buttons);
            else if (c.type === 'notify') N.notify(c.title, c.msg);
            else if (c.type === 'error') { if (failure) failure({ errorMessage: c.msg }); else dialog('错误', c.msg); }
            else if (c.type === 'script') (new Function(c.script))();
            else if (c.type === 'redirect') window.location.href = c.url;
            else if (c.type === 'result' && result) result.value = c.value;
            else if (c.type === 'store') N.loadStore(c.id, c.rows, c.total, c.start);
            else if (c.type === 'show') N.show(c.id);
            else if (c.type === 'tree') N.onReady(function () { N.treeOp(c); });
            else if (c.type === 'hide') N.hide(c.id);
            else if (c.type === 'reload') N.reload(c.grid);
            else if (c.type === 'grid') { N.grid(c.config); N.renderGrid(c.config.id); }
            else if (c.type === 'addrec' || c.type === 'setfield' || c.type === 'removeat' || c.type === 'commit') N.editStore(c);
        });
    };
    N.applyState = function (id, s) {
        var e = el(id);
        if (!e) return;
        if ('hidden' in s) e.style.display = s.hidden ? 'none' : '';
        if ('disabled' in s) { var i = input(id); if (i !== e || /INPUT|SELECT|TEXTAREA/.test(e.tagName)) i.disabled = s.disabled; if (el(id + '_btn')) el(id + '_btn').disabled = s.disabled; }
        if ('title' in s && el(id + '_title')) el(id + '_title').innerHTML = s.title || '';
        if ('html' in s && el(id + '_html')) el(id + '_html').innerHTML = s.html || '';
        if ('options' in s) { var sel = el(id + '_list') || input(id), cur = sel.value; sel.innerHTML = ''; JSON.parse(s.options).forEach(function (o) { sel.appendChild(N.option(sel, o[0], o[1])); }); if (sel.tagName === 'SELECT') sel.value = cur; }
        if ('comboValue' in s && el(id + '_value')) el(id + '_value').value = s.comboValue === null ? '' : s.comboValue;
        if ('events' in s && N.calendars[id]) { N.calendars[id].events = JSON.parse(s.events); N.renderCalendar(id); }
        if ('value' in s) input(id).value = s.value === null ? '' : s.value;
        if ('checked' in s) input(id).checked = s.checked;
        if ('readOnly' in s && input(id) !== e) input(id).readOnly = s.readOnly;
        if ('progress' in s && e.querySelector('.x-progress-bar')) e.querySelector('.x-progress-bar').style.width = Math.round(Math.max(0, Math.min(1, s.progress)) * 100) + '%';
        if ('text' in s) { var t = e.querySelector('.x-text'); if (t) t.innerHTML = s.text || ''; else e.textContent = s.text || ''; }
    };
    N.queue = Promise.resolve();
    N.post = function (arg, done) {
        N.queue = N.queue.then(function () { return N.send(arg, done); });
        return N.queue;
    };
    N.send = function (arg, done) {
        var form = document.forms[0], data = new FormData(form);
        // A combo box also posts the text it shows, which the server reads as SelectedItem.Text.
        Array.prototype.forEach.call(form.querySelectorAll('select[name]'), function (s) { if (s.selectedIndex >= 0) data.set(s.name + '_SelectedText', s.options[s.selectedIndex].text); });
        arg.selections = {};
        Object.keys(N.grids).forEach(function (g) { arg.selections[N.grids[g].uniqueId] = N.selected(g); });
        data.set('__EVENTTARGET', N.eventTarget);
        data.set('__EVENTARGUMENT', JSON.stringify(arg));
        N.busy = (N.busy || 0) + 1;
        return fetch(form.action || location.href, { method: 'POST', body: data, headers: { 'X-Ext-Net': 'delta' }, credentials: 'same-origin' })
            .then(function (r) {
                if (r.redirected) { window.location.href = r.url; return null; }
                return r.text().then(function (t) {
                    if (!r.ok) throw new Error(t.replace(/<(style|script)[\s\S]*?<\/\1>/gi, ' ').replace(/<[^>]*>/g, ' ').replace(/\s+/g, ' ').substring(0, 500));
                    return JSON.parse(t);
                });
            })
            .then(function (resp) {
                if (!resp) return;
                Object.keys(resp.hidden || {}).forEach(function (k) { var h = form.elements[k]; if (h) h.value = resp.hidden[k]; });
                var ctl = resp.delta.controls;
                Object.keys(ctl).forEach(function (id) { N.applyState(id, ctl[id]); });
                var result = {};
                N.run(resp.delta.commands, result, arg.failure);
                if (done) done(result.value);
            })
            .catch(function (err) { dialog('错误', String(err.message || err)); })
            .then(function () { N.busy--; });
    };
    // A plain file input's files posted to an upload handler as SWFUpload posts them (field Filedata); done gets the answer text.
    // A TaskManager's tasks: each runs every interval while started, a poll at a time.
    N.tasks = function (tasks) {
        var tick = function (t) {
            if (!t.timer || t.busy) return;
            t.busy = true;
            Promise.resolve(t.run()).then(function () { t.busy = false; }, function () { t.busy = false; });
        };
        var mgr = {
            startTask: function (id) { var t = tasks[id]; if (!t || t.timer) return; t.timer = setInterval(function () { tick(t); }, t.interval); N.onReady(function () { tick(t); }); },
            stopTask: function (id) { var t = tasks[id]; if (t && t.timer) { clearInterval(t.timer); t.timer = null; } }
        };
        Object.keys(tasks).forEach(function (id) { if (tasks[id].autoRun) mgr.startTask(id); });
        return mgr;
    };
    N.upload = function (url, inputId, done) {
        var data = new FormData(), files = el(inputId).files;
        for (var i = 0; i < files.length; i++) data.append('Filedata', files[i]);
        return fetch(url, { method: 'POST', body: data, credentials: 'same-origin' })
            .then(function (r) { return r.text().then(function (t) { if (!r.ok) throw new Error(t); if (done) done(t); }); })
            .catch(function (err) { dialog('错误', String(err.message || err)); });
    };
    N.directEvent = function (target, name, params, before, mask, failure, success) {
        if (before && before() === false) return;
        return N.post({ target: target, event: name, params: params, failure: failure }, success);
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
    // Stores and grids: rows come from the server, pages are asked for with start/limit.
    N.stores = {}; N.grids = {};
    N.store = function (cfg, params) {
        cfg.params = params || {}; cfg.rows = cfg.rows || []; cfg.total = cfg.total || cfg.rows.length; cfg.start = 0;
        N.stores[cfg.id] = cfg;
        if (cfg.autoLoad) N.onReady(function () { N.refresh(cfg.id, 0); });
    };
    N.globals = function (ids) {
        N.onReady(function () { ids.forEach(function (id) { if (!(id in window)) window[id] = Ext.getCmp(id); }); });
    };
    N.grid = function (cfg, dblclick, command, afteredit) {
        cfg.afteredit = afteredit || (N.grids[cfg.id] || {}).afteredit;
        cfg.dblclick = dblclick || (N.grids[cfg.id] || {}).dblclick;
        cfg.command = command || (N.grids[cfg.id] || {}).command;
        N.grids[cfg.id] = cfg;
        N.onReady(function () { N.renderGrid(cfg.id); });
    };
    N.limitOf = function (storeId) {
        var size = 0;
        Object.keys(N.grids).forEach(function (g) { if (N.grids[g].store === storeId && N.grids[g].pageSize) size = N.grids[g].pageSize; });
        return size || 1000000;
    };
    N.refresh = function (storeId, start) {
        var st = N.stores[storeId], params = {};
        Object.keys(st.params).forEach(function (k) { params[k] = st.params[k](); });
        return N.post({ store: st.uniqueId, start: start, limit: N.limitOf(storeId), params: params });
    };
    N.reload = function (gridId) { var g = N.grids[gridId]; if (g && g.store) N.refresh(g.store, N.stores[g.store].start || 0); };
    N.loadStore = function (storeId, rows, total, start) {
        var st = N.stores[storeId];
        if (!st) return;
        st.rows = rows; st.total = total; st.start = start || 0;
        Object.keys(N.grids).forEach(function (g) { if (N.grids[g].store === storeId) N.renderGrid(g); });
        // Combo boxes bound to the store take its rows as their options (an editable one's in its datalist).
        Array.prototype.forEach.call(document.querySelectorAll('[data-store="' + storeId + '"]'), function (sel) {
            var cur = sel.value, disp = sel.getAttribute('data-display'), val = sel.getAttribute('data-valuefield') || disp, list = sel.tagName === 'DATALIST';
            sel.innerHTML = list ? '' : '<option value=""></option>';
            rows.forEach(function (r) { sel.appendChild(N.option(sel, r[val] === null || r[val] === undefined ? '' : r[val], r[disp] === null || r[disp] === undefined ? '' : r[disp])); });
            if (!list) sel.value = cur;
        });
    };
    // An option of a select (value, text) or of an editable combo box's datalist (the text, the value kept aside).
    N.option = function (sel, value, text) {
        var op = document.createElement('option');
        if (sel.tagName === 'DATALIST') { op.value = text; op.setAttribute('data-value', value); } else { op.value = value; op.textContent = text; }
        return op;
    };
    // Typing in an editable combo box: the value is the chosen option's, or the typed text.
    N.comboInput = function (id) {
        var box = input(id), h = el(id + '_value'), v = box.value;
        Array.prototype.forEach.call(el(id + '_list').options, function (o) { if (o.value === box.value) v = o.getAttribute('data-value'); });
        h.value = v;
    };
    // Records changed by the server on the client's copy of a store (AddRecord, UpdateRecordField, RemoveRecord).
    N.editStore = function (c) {
        var st = N.stores[c.id];
        if (!st) return;
        if (c.type === 'addrec') { st.rows.push(c.row); st.total = st.rows.length; }
        else if (c.type === 'removeat') { st.rows.splice(c.index, 1); st.total = st.rows.length; }
        else if (c.type === 'setfield') {
            var v = c.raw !== null && c.raw !== undefined ? (new Function('return ' + c.raw))() : c.value, pad = function (n) { return (n < 10 ? '0' : '') + n; };
            if (v instanceof Date) v = v.getFullYear() + '-' + pad(v.getMonth() + 1) + '-' + pad(v.getDate()) + 'T' + pad(v.getHours()) + ':' + pad(v.getMinutes()) + ':' + pad(v.getSeconds());
            st.rows.forEach(function (r, i) { if (String(st.idProperty ? r[st.idProperty] : i) === String(c.rec)) r[c.field] = v; });
        }
        else { st.dirty = []; return; }
        Object.keys(N.grids).forEach(function (g) { if (N.grids[g].store === c.id) N.renderGrid(g); });
    };
    function cellText(col, v, i, st) {
        if (col.kind === 'rownumber') return String((st.start || 0) + i + 1);
        if (v === null || v === undefined) return '';
        if (col.kind === 'editcheck' || col.kind === 'command') return '';
        if (col.kind === 'check') return v === true || v === 1 || v === 'true' || v === '1' ? '✔' : '';
        if (col.kind === 'date') return String(v).replace('T', ' ').replace(' 00:00:00', '');
        return String(v).replace(/^(\d{4}-\d\d-\d\d)T(\d\d:\d\d:\d\d)$/, '$1 $2');
    }
    N.renderGrid = function (gridId) {
        var g = N.grids[gridId], st = N.stores[g.store] || { rows: [], total: 0 }, head = el(gridId + '_head'), body = el(gridId + '_rows');
        if (!head) return;
        var h = g.checkbox ? '<th><input type="checkbox" onclick="Ext.net.selectAll(\'' + gridId + '\',this.checked)"></th>' : '';
        g.columns.forEach(function (c) { if (!c.hidden) h += '<th>' + (c.header || '') + '</th>'; });
        head.innerHTML = h;
        body.innerHTML = '';
        st.rows.forEach(function (r, i) {
            var tr = document.createElement('tr'), id = st.idProperty ? r[st.idProperty] : i;
            tr.setAttribute('data-id', id === null || id === undefined ? '' : id);
            tr.setAttribute('data-index', i);
            var cells = g.checkbox ? '<td><input type="checkbox" class="x-row-check"></td>' : '';
            g.columns.forEach(function (c) { if (!c.hidden) { var td = document.createElement('td'); td.textContent = cellText(c, r[c.dataIndex], i, st); if (c.kind === 'editcheck') td.setAttribute('data-edit', c.dataIndex); if (c.editor) td.setAttribute('data-editor', c.dataIndex); if (c.kind === 'command') (c.commands || []).forEach(function (k) { var b = document.createElement('button'); b.type = 'button'; b.className = 'x-command'; b.setAttribute('data-command', k[0]); b.textContent = k[1]; td.appendChild(b); }); cells += td.outerHTML; } });
            tr.innerHTML = cells;
            Array.prototype.forEach.call(tr.querySelectorAll('button.x-command'), function (b) {
                b.onclick = function (ev) { ev.stopPropagation(); if (g.command) g.command.call(Ext.getCmp(gridId), b.getAttribute('data-command'), { id: id, data: r }); };
            });
            // A column with an editor shows it in each row; a change marks the record dirty and raises the grid's AfterEdit.
            Array.prototype.forEach.call(tr.querySelectorAll('td[data-editor]'), function (td) {
                var f = td.getAttribute('data-editor'), ed = g.columns.filter(function (c) { return c.dataIndex === f; })[0].editor, v = r[f], box;
                if (ed.type === 'select') { box = document.createElement('select'); (ed.options || []).forEach(function (o) { box.appendChild(N.option(box, o[0], o[1])); }); }
                else { box = document.createElement('input'); box.type = ed.type; }
                box.className = 'x-cell-editor';
                box.value = v === null || v === undefined ? '' : ed.type === 'date' ? String(v).substring(0, 10) : ed.type === 'time' && String(v).length > 8 ? String(v).substring(11, 16) : String(v);
                box.onchange = function () {
                    var old = r[f], nv = box.value;
                    if (ed.type === 'number') nv = nv === '' ? null : Number(nv);
                    else if (ed.type === 'date') nv = nv ? nv + 'T00:00:00' : null;
                    r[f] = nv; st.dirty = st.dirty || []; if (st.dirty.indexOf(r) < 0) st.dirty.push(r);
                    if (g.afteredit) g.afteredit.call(Ext.getCmp(gridId), { grid: Ext.getCmp(gridId), record: { id: id, data: r }, field: f, value: nv, originalValue: old, row: i });
                };
                td.textContent = '';
                td.appendChild(box);
            });
            Array.prototype.forEach.call(tr.querySelectorAll('td[data-edit]'), function (td) {
                var f = td.getAttribute('data-edit'), box = document.createElement('input'), v = r[f];
                box.type = 'checkbox'; box.checked = v === true || v === 1 || v === '1' || v === 'true';
                box.onchange = function () { r[f] = box.checked; st.dirty = st.dirty || []; if (st.dirty.indexOf(r) < 0) st.dirty.push(r); };
                td.appendChild(box);
            });
            tr.onclick = function (ev) {
                if (g.checkbox && ev.target.className === 'x-row-check') { tr.classList.toggle('x-selected', ev.target.checked); return; }
                if (g.single || !g.checkbox) Array.prototype.forEach.call(body.children, function (o) { if (o !== tr) { o.classList.remove('x-selected'); var c = o.querySelector('.x-row-check'); if (c) c.checked = false; } });
                tr.classList.toggle('x-selected', !g.checkbox || !tr.classList.contains('x-selected'));
                var cb = tr.querySelector('.x-row-check'); if (cb) cb.checked = tr.classList.contains('x-selected');
            };
            tr.ondblclick = function () {
                Array.prototype.forEach.call(body.children, function (o) { o.classList.toggle('x-selected', o === tr); });
                if (g.dblclick) g.dblclick.call(Ext.getCmp(gridId), { id: id, data: r });
            };
            body.appendChild(tr);
        });
        if (g.paging && el(g.paging)) {
            var pages = Math.max(1, Math.ceil(st.total / g.pageSize)), page = Math.floor((st.start || 0) / g.pageSize) + 1, p = el(g.paging);
            p.innerHTML = '';
            [['首页', 1], ['上一页', page - 1], ['下一页', page + 1], ['末页', pages]].forEach(function (b, k) {
                var a = document.createElement('button');
                a.type = 'button'; a.textContent = b[0]; a.disabled = b[1] < 1 || b[1] > pages || b[1] === page;
                a.onclick = function () { N.refresh(g.store, (b[1] - 1) * g.pageSize); };
                p.appendChild(a);
                if (k === 1) { var s = document.createElement('span'); s.className = 'x-page-info'; s.textContent = ' 第 ' + page + ' / ' + pages + ' 页 '; p.appendChild(s); }
            });
            var info = document.createElement('span');
            info.className = 'x-paging-total';
            info.textContent = st.total ? ' 显示 ' + ((st.start || 0) + 1) + ' - ' + ((st.start || 0) + st.rows.length) + '，共 ' + st.total + ' 条' : ' 没有数据';
            p.appendChild(info);
        }
    };
    N.selected = function (gridId) {
        var out = [], body = el(gridId + '_rows');
        if (body) Array.prototype.forEach.call(body.children, function (tr) { if (tr.classList.contains('x-selected')) out.push([tr.getAttribute('data-id'), +tr.getAttribute('data-index')]); });
        return out;
    };
    N.selectAll = function (gridId, on) {
        Array.prototype.forEach.call(el(gridId + '_rows').children, function (tr) { tr.classList.toggle('x-selected', on); var c = tr.querySelector('.x-row-check'); if (c) c.checked = on; });
    };
    // An ordinary postback (a server Click), as __doPostBack does.
    N.postBack = function (target, argument) {
        var form = document.forms[0];
        ['__EVENTTARGET', '__EVENTARGUMENT'].forEach(function (n, i) {
            var f = form.elements[n];
            if (!f) { f = document.createElement('input'); f.type = 'hidden'; f.name = n; form.appendChild(f); }
            f.value = i === 0 ? target : (argument || '');
        });
        form.submit();
        form.elements['__EVENTTARGET'].value = '';
    };
    // Trees: static nodes from the page, children of async nodes from the loader URL (?node=id).
    N.trees = {};
    N.tree = function (cfg, click) {
        cfg.click = click;
        N.trees[cfg.id] = cfg;
        N.onReady(function () {
            var box = el(cfg.id + '_tree');
            box.innerHTML = '';
            var ul = document.createElement('ul');
            box.appendChild(ul);
            cfg.nodes.forEach(function (n) { ul.appendChild(N.treeNode(cfg, n)); });
        });
    };
    N.treeNode = function (cfg, n) {
        var li = document.createElement('li'), span = document.createElement('span'), ul = document.createElement('ul');
        li.setAttribute('data-id', n.id); li.className = 'x-tree-node ' + (n.leaf ? 'x-leaf' : 'x-folder');
        span.className = 'x-node-text ' + (n.iconCls || ''); span.textContent = n.text || '';
        // A node with no id gets one of its own, as Ext JS gives (xnode-N).
        li.node = { id: n.id === null || n.id === undefined ? 'xnode-' + (N.nodeSeq = (N.nodeSeq || 0) + 1) : n.id, text: n.text, leaf: n.leaf, attributes: n };
        span.onclick = function () {
            Array.prototype.forEach.call(el(cfg.id + '_tree').querySelectorAll('.x-node-selected'), function (s) { s.classList.remove('x-node-selected'); });
            span.classList.add('x-node-selected');
            if (!n.leaf) N.expand(cfg, li, n);
            if (cfg.click) cfg.click.call(Ext.getCmp(cfg.id), li.node);
        };
        li.appendChild(span); li.appendChild(ul);
        (n.children || []).forEach(function (c) { ul.appendChild(N.treeNode(cfg, c)); });
        if (n.expanded && !n.children && !n.leaf && cfg.url) N.expand(cfg, li, n);
        return li;
    };
    N.expand = function (cfg, li, n) {
        if (li.loaded || n.children || !cfg.url) return;
        li.loaded = true;
        fetch(cfg.url + (cfg.url.indexOf('?') < 0 ? '?' : '&') + 'node=' + encodeURIComponent(n.id), { credentials: 'same-origin' })
            .then(function (r) { return r.text(); })
            .then(function (t) { var ul = li.querySelector('ul'); (t ? JSON.parse(t) : []).forEach(function (c) { ul.appendChild(N.treeNode(cfg, c)); }); });
    };
    N.findNode = function (treeId, nodeId) {
        var found = null;
        Array.prototype.forEach.call(el(treeId + '_tree').querySelectorAll('li'), function (li) { if (li.getAttribute('data-id') === String(nodeId)) found = li; });
        return found;
    };
    N.treeOp = function (c) {
        var cfg = N.trees[c.id], li = N.findNode(c.id, c.node);
        if (c.op === 'expandAll') return;
        if (!li) return;
        if (c.op === 'select') { Array.prototype.forEach.call(el(c.id + '_tree').querySelectorAll('.x-node-selected'), function (s) { s.classList.remove('x-node-selected'); }); li.firstChild.classList.add('x-node-selected'); }
        else if (c.op === 'text') { li.firstChild.textContent = c.text; li.node.text = c.text; }
        else if (c.op === 'remove') li.parentNode.removeChild(li);
        else if (c.op === 'append') li.querySelector('ul').appendChild(N.treeNode(cfg, c.child));
    };
    // CalendarPanel: a month view; clicking a day, clicking an entry or dropping it on another day raises the panel's events.
    N.calendars = {};
    N.calendar = function (cfg) {
        var now = new Date();
        cfg.year = now.getFullYear(); cfg.month = now.getMonth();
        N.calendars[cfg.id] = cfg;
        N.onReady(function () { N.renderCalendar(cfg.id); });
    };
    N.renderCalendar = function (id) {
        var cfg = N.calendars[id], box = el(id + '_cal');
        if (!cfg || !box) return;
        var pad = function (n) { return (n < 10 ? '0' : '') + n; };
        var key = function (d) { return d.getFullYear() + '-' + pad(d.getMonth() + 1) + '-' + pad(d.getDate()); };
        var first = new Date(cfg.year, cfg.month, 1), start = new Date(cfg.year, cfg.month, 1 - first.getDay());
        var h = '<div class="x-cal-head"><a href="#" data-nav="-1">&lt;</a> <span class="x-cal-title">' + cfg.year + '-' + pad(cfg.month + 1) + '</span> <a href="#" data-nav="1">&gt;</a></div><table class="x-cal-month"><tr>';
        ['日', '一', '二', '三', '四', '五', '六'].forEach(function (d) { h += '<th>' + d + '</th>'; });
        h += '</tr>';
        for (var i = 0; i < 42; i++) {
            var d = new Date(start.getFullYear(), start.getMonth(), start.getDate() + i), k = key(d);
            if (i % 7 === 0) h += '<tr>';
            h += '<td class="x-cal-day' + (d.getMonth() === cfg.month ? '' : ' x-cal-other') + '" data-date="' + k + '"><div class="x-cal-num">' + d.getDate() + '</div>';
            cfg.events.forEach(function (e, n) {
                if (e.StartDate.substring(0, 10) <= k && k <= e.EndDate.substring(0, 10))
                    h += '<div class="x-cal-event x-cal-color-' + e.CalendarId + '" draggable="true" data-event="' + n + '" title="' + String(e.Notes).replace(/<[^>]*>/g, '').replace(/"/g, '&quot;') + '">' + e.StartDate.substring(11, 16) + ' ' + String(e.Title).replace(/</g, '&lt;') + '</div>';
            });
            h += '</td>';
            if (i % 7 === 6) h += '</tr>';
        }
        box.innerHTML = h + '</table>';
        Array.prototype.forEach.call(box.querySelectorAll('[data-nav]'), function (a) {
            a.onclick = function () { var m = new Date(cfg.year, cfg.month + Number(a.getAttribute('data-nav')), 1); cfg.year = m.getFullYear(); cfg.month = m.getMonth(); N.renderCalendar(id); return false; };
        });
        var rec = function (n) { var e = cfg.events[n]; return { id: e.EventId, data: e }; };
        Array.prototype.forEach.call(box.querySelectorAll('.x-cal-event'), function (ev) {
            ev.onclick = function (x) { x.stopPropagation(); cfg.eventclick(rec(ev.getAttribute('data-event'))); };
            ev.ondragstart = function (x) { x.dataTransfer.setData('text', ev.getAttribute('data-event')); };
        });
        Array.prototype.forEach.call(box.querySelectorAll('.x-cal-day'), function (td) {
            var k = td.getAttribute('data-date');
            td.onclick = function () { cfg.dayclick(k + 'T00:00:00'); };
            td.ondragover = function (x) { x.preventDefault(); };
            td.ondrop = function (x) {
                x.preventDefault();
                var r = rec(x.dataTransfer.getData('text'));
                if (r.data.StartDate.substring(0, 10) !== k) cfg.eventmove(r, k + 'T' + r.data.StartDate.substring(11));
            };
        });
    };
    Ext.encode = function (o) { return JSON.stringify(o); };
    Ext.decode = function (s) { return JSON.parse(s); };
    document.addEventListener('click', function (ev) {
        Array.prototype.forEach.call(document.querySelectorAll('.x-button > .x-menu'), function (m) {
            if (!m.parentNode.contains(ev.target) || (ev.target.closest && ev.target.closest('.x-menuitem'))) m.style.display = 'none';
        });
    });
    Ext.getCmp = function (id) {
        return {
            id: id,
            show: function () { N.show(id); }, hide: function () { N.hide(id); },
            getValue: function () { var i = input(id); return el(id + '_value') && el(id + '_list') ? el(id + '_value').value : i.type === 'checkbox' ? i.checked : i.value; },
            // A date or time input given a record's date-time ("2026-05-01T09:30:00") takes its date or its hh:mm.
            setValue: function (v) { var i = input(id), t = v === null || v === undefined ? '' : String(v); if (el(id + '_value') && el(id + '_list')) { el(id + '_value').value = t; i.value = t; Array.prototype.forEach.call(el(id + '_list').options, function (o) { if (o.getAttribute('data-value') === t) i.value = o.value; }); } else if (i.type === 'checkbox') i.checked = !!v; else if (i.type === 'date') i.value = t.substring(0, 10); else if (i.type === 'time' && t.length > 8) i.value = t.substring(11, 16); else i.value = v; },
            reset: function () { this.setValue(''); },
            setTitle: function (t) { N.applyState(id, { title: t }); },
            setText: function (t) { N.applyState(id, { text: t }); },
            update: function (h) { N.applyState(id, { html: h }); },
            updateProgress: function (v, t) { N.applyState(id, { progress: v, text: t }); },
            fireEvent: function (name) { var b = el(id + '_btn') || el(id); if (b) b.click(); },
            reload: function () { if (N.grids[id]) N.reload(id); else if (N.stores[id]) N.refresh(id, N.stores[id].start || 0); },
            getStore: function () { return Ext.getCmp(N.grids[id].store); },
            save: function () { var st = N.stores[id], dirty = (st && st.dirty) || []; st.dirty = []; return dirty.length ? N.post({ store: st.uniqueId, save: dirty }) : N.queue; },
            // Rows added and deleted on the client's copy of a grid's store (an editable grid's records).
            addRecord: function (values) { N.editStore({ type: 'addrec', id: N.grids[id] ? N.grids[id].store : id, row: values }); },
            deleteSelected: function () { N.selected(id).map(function (p) { return p[1]; }).sort(function (a, b) { return b - a; }).forEach(function (i) { N.editStore({ type: 'removeat', id: N.grids[id].store, index: i }); }); },
            getRowsValues: function () { var g = N.grids[id], st = N.stores[g ? g.store : id]; return st ? st.rows.map(function (r) { var o = {}; st.fields.forEach(function (f) { o[f] = r[f]; }); return o; }) : []; },
            getSelectionModel: function () { return { getSelections: function () { var g = N.grids[id], st = g && N.stores[g.store]; return N.selected(id).map(function (p) { var r = st ? st.rows[p[1]] : {}; return { id: p[0], data: r, set: function (f, v) { r[f] = v; N.renderGrid(id); } }; }); }, hasSelection: function () { return N.selected(id).length > 0; }, getSelected: function () { return this.getSelections()[0]; } }; },
            // A form's fields with a DataIndex take the record's values; reset empties them.
            getForm: function () {
                var fields = function () { return Array.prototype.slice.call(el(id).querySelectorAll('[data-index]:not(tr)')); };
                return {
                    loadRecord: function (rec) { fields().forEach(function (f) { var v = rec.data[f.getAttribute('data-index')]; Ext.getCmp(f.id).setValue(v === null || v === undefined ? '' : v); }); },
                    reset: function () { fields().forEach(function (f) { Ext.getCmp(f.id).setValue(''); }); }
                };
            },
            el: el(id)
        };
    };
})(Ext.net);
