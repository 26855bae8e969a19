// SyleTo DataGrid - the client-side half of the control (SyleTo.WebControls.RensaNex).
// The server writes for each grid a hidden layout, a config object <id>L and the call dg.i('<id>',0);
// this script fills the rows of the current page, pages, sorts, resizes columns, selects rows and runs
// the edit form, asking the page itself for what it has not got (G88F2414E152CE04F=<command>&CID=<id>).
// The functions the edit form and the row templates call: dg.SaveForm(this), dg.CloseForm(this),
// dg.OpenFormForInsert(), dg.OpenFormForUpdate('$RowID$'), dg.DeleteRow('$RowID$').

function SyleToDataGrid()
{
	this.Version = 'Version 1.0 (174)';
	this.g = {};		// state of each grid on the page, by id
	this.cur = '';		// the grid last used: the bottom bar calls carry no id
	this.ERR = 'Error! SyleTo DataGrid was unable to process request.';
}

SyleToDataGrid.prototype.$ = function(id)
{
	return document.getElementById(id);
};

// --- start ---

SyleToDataGrid.prototype.i = function(id, n)
{
	var c = window[id + 'L'];
	var gd = this.$(id + '_GrDv');
	if(c == null || gd == null)
	{
		return;	// the grid is not on the page (a message box or the trial notice stands in its place)
	}
	var s = {id: id, c: c, keys: {}, busy: false, rsz: null, nosrt: false};
	this.g[id] = s;
	this.cur = id;
	s.pn = parseInt(this.$('pn_' + id + '_vs').value, 10) || 1;
	s.sci = this.$('sci_' + id + '_vs').value;
	s.sel = this.$('sri_' + id + '_vs').value;
	s.wds = [];
	for(var i = 0; i < c.wds.length; i++)
	{
		s.wds[i] = parseInt(c.wds[i], 10) || 80;
	}
	this.pc(s);

	var me = this;
	gd.onmouseover = function(){me.cur = id;};
	this.$(id + '_GrRwDv').style.height = 'auto';

	// header: one col per column and a filler over the scroll bar
	var hdTb = this.$(id + '_HdTb');
	hdTb.style.tableLayout = 'fixed';
	var cg = document.createElement('colgroup');
	for(var i = 0; i <= s.wds.length; i++)
	{
		cg.appendChild(document.createElement('col'));
	}
	hdTb.insertBefore(cg, hdTb.firstChild);
	var cells = hdTb.rows[0].cells;
	for(var i = 0; i < cells.length - 1; i++)
	{
		cells[i].onmousemove = function(e){me.hm(this, e || window.event);};
		cells[i].onmousedown = function(e){return me.rd(this, e || window.event);};
	}

	// rows: selection and hover
	var rwDv = this.$(id + '_RwDv');
	rwDv.onclick = function(e){var tr = me.tr(e); if(tr != null){me.sr(id, tr);}};
	rwDv.onmouseover = function(e){var tr = me.tr(e); if(tr != null){me.rc(s, tr, 'GridRowOver', true);}};
	rwDv.onmouseout = function(e){var tr = me.tr(e); if(tr != null){me.rc(s, tr, 'GridRowOver', false);}};

	var cn = this.$(id + '_RwCnDv');
	cn.onscroll = function()
	{
		me.$(id + '_HdDv').scrollLeft = cn.scrollLeft;
		me.$('hscr_' + id + '_vs').value = cn.scrollLeft;
	};

	this.cw(s);
	this.si(s);
	this.sp(s, s.pn);
	gd.style.visibility = 'visible';
	this.$(id + '_GrRwDv').style.visibility = 'visible';
	cn.scrollLeft = parseInt(this.$('hscr_' + id + '_vs').value, 10) || 0;
};

// --- pages ---

// number of pages
SyleToDataGrid.prototype.pc = function(s)
{
	s.pgs = Math.ceil(s.c.rwsit / s.c.rwsop);
	if(s.pn > s.pgs)
	{
		s.pn = Math.max(s.pgs, 1);
	}
};

// show page n: from the pages already here, else from the server
SyleToDataGrid.prototype.sp = function(s, n)
{
	if(typeof(s.c.Pg[n]) == 'string')
	{
		this.sd(s, n, s.c.Pg[n]);
		return;
	}
	this.gr(s, n, '', s.sci);
};

// get the rows of page n (or of the page holding row rsel) sorted by sci
SyleToDataGrid.prototype.gr = function(s, n, rsel, sci, done)
{
	var me = this;
	this.st(s, s.c.BrMsgLd);
	this.rq(s, 'GtRws', {PNUM: n, SCI: sci, RSEL: rsel}, function(x, t)
	{
		if(sci != s.sci)
		{
			s.c.Pg = [];
			s.sci = sci;
			me.$('sci_' + s.id + '_vs').value = sci;
			me.$('scld_' + s.id + '_vs').value = '1';
			me.si(s);
		}
		s.c.rwsit = parseInt(x.getResponseHeader('DG_TRs'), 10);
		me.pc(s);
		var pn = parseInt(x.getResponseHeader('DG_PNUM'), 10) || 1;
		if(t == '&nbsp;')
		{
			t = '';
		}
		s.c.Pg[pn] = t;
		me.sd(s, pn, t);
		if(done)
		{
			done();
		}
	});
};

// show the data of page n
SyleToDataGrid.prototype.sd = function(s, n, data)
{
	var c = s.c, id = s.id;
	var d = this.pd(id, data);
	for(var k in d.keys)
	{
		s.keys[k] = d.keys[k];
	}
	var tw = this.tw(s);
	var h = '<table id="' + id + '_RwTb" border="0" cellpadding="0" cellspacing="0" class="' + c.ccp + 'GridRowsTABLE" style="table-layout:fixed;width:' + tw + 'px;"><colgroup>';
	for(var i = 0; i < s.wds.length; i++)
	{
		h += '<col style="width:' + s.wds[i] + 'px;" />';
	}
	h += '</colgroup>';
	for(var r = 0; r < d.rows.length; r++)
	{
		var rw = d.rows[r];
		var cls = c.ccp + (r % 2 == 0 ? 'GridRowOdd' : 'GridRowEven');
		if(rw.rid == s.sel)
		{
			cls += ' ' + c.ccp + 'GridRowSelected';
		}
		h += '<tr id="' + id + '_rw' + rw.rid + '" class="' + cls + '">';
		for(var i = 0; i < rw.cells.length; i++)
		{
			h += '<td' + (rw.cells[i].css != '' ? ' class="' + rw.cells[i].css + '"' : '') + '>' + rw.cells[i].html + '</td>';
		}
		h += '</tr>';
	}
	h += '</table>';
	this.$(id + '_RwDv').innerHTML = h;
	this.$(id + '_RwCnDv').scrollTop = 0;

	s.pn = n;
	this.$('pn_' + id + '_vs').value = n;
	var first = c.rwsit > 0 ? (n - 1) * c.rwsop + 1 : 0;
	var last = Math.min(n * c.rwsop, c.rwsit);
	this.ht(id + '_PgrPgsTd', c.ppgps.replace('$PageNumber$', c.rwsit > 0 ? n : 0).replace('$PagesInTotal$', s.pgs));
	this.ht(id + '_PgrItsTd', c.ppgits.replace('$ItemFirst$', first).replace('$ItemLast$', last).replace('$ItemsInTotal$', c.rwsit));
	this.st(s, d.rows.length > 0 ? c.BrMsgRd : c.BrMsgNR);
	var bt = ['PgF', 'PgP', 'PgN', 'PgL', 'RwN'];
	for(var i = 0; i < bt.length; i++)
	{
		var img = this.$(id + '_' + bt[i]);
		if(img != null)
		{
			this.bi(img, false);
		}
	}
	this.sz(s);
	if(c.ClPg && typeof(window[c.ClPg]) == 'function')
	{
		window[c.ClPg](n);
	}
};

// parse the page data: <tr id="<id>_rw<rowid>">{css{html}...}... [$$&&##rowid=key;...]
SyleToDataGrid.prototype.pd = function(id, data)
{
	var d = {rows: [], keys: {}};
	var k = data.indexOf('$$&&##');
	if(k > -1)
	{
		var kd = data.substring(k + 6).split(';');
		for(var i = 0; i < kd.length; i++)
		{
			var p = kd[i].indexOf('=');
			if(p > 0)
			{
				d.keys[kd[i].substring(0, p)] = kd[i].substring(p + 1).replace(/%FA0/g, ';').replace(/%FB0/g, '=').replace(/%FC0/g, "'").replace(/%FD0/g, '\\');
			}
		}
		data = data.substring(0, k);
	}
	var re = /<tr id="([^"]*)">\{((?:[^{}]*\{[^{}]*\})*)\}/g, m, cm;
	while((m = re.exec(data)) != null)
	{
		var rw = {rid: m[1].substring(id.length + 3), cells: []};
		var cre = /([^{}]*)\{([^{}]*)\}/g;
		while((cm = cre.exec(m[2])) != null)
		{
			rw.cells.push({css: cm[1], html: cm[2].replace(/%5a/g, "'").replace(/%5b/g, '\\').replace(/%7b/g, '{').replace(/%7d/g, '}')});
		}
		d.rows.push(rw);
	}
	return d;
};

// the bottom bar: first / previous / next / last page
SyleToDataGrid.prototype.nvtp = function(cmd)
{
	var s = this.g[this.gid()];
	if(s == null)
	{
		return;
	}
	var n = s.pn;
	if(cmd == 'Fp'){n = 1;}
	if(cmd == 'Pp'){n = s.pn - 1;}
	if(cmd == 'Np'){n = s.pn + 1;}
	if(cmd == 'Lp'){n = s.pgs;}
	if(n < 1 || n > s.pgs || n == s.pn || s.busy)
	{
		return;
	}
	this.sp(s, n);
};

// --- sorting ---

SyleToDataGrid.prototype.srtc = function(td)
{
	var id = td.id.substring(0, td.id.indexOf('_cl'));
	var s = this.g[id];
	if(s == null || s.busy)
	{
		return;
	}
	if(s.nosrt)
	{
		s.nosrt = false;	// the click that ends a column resize
		return;
	}
	if(s.c.cnsrt.indexOf(',' + td.id.substring(id.length + 1) + ',') > -1)
	{
		return;
	}
	this.cur = id;
	this.gr(s, 1, s.sel, s.sci == td.id ? '-' + td.id : td.id);
};

// show the sort image in the header cell of the sorted column
SyleToDataGrid.prototype.si = function(s)
{
	var cells = this.$(s.id + '_HdTb').rows[0].cells;
	for(var i = 0; i < cells.length; i++)
	{
		var div = cells[i].getElementsByTagName('div')[0];
		var old = this.$(cells[i].id + '_srt');
		if(old != null)
		{
			old.parentNode.removeChild(old);
		}
		if(cells[i].id != '' && (s.sci == cells[i].id || s.sci == '-' + cells[i].id))
		{
			var desc = s.sci.charAt(0) == '-';
			var mark;
			if(s.c.SortAsc)
			{
				mark = document.createElement('img');
				mark.src = desc ? s.c.SortDesc.src : s.c.SortAsc.src;
				mark.width = s.c.SortImgWidth;
				mark.height = s.c.SortImgHeight;
			}
			else
			{
				mark = document.createElement('span');
				mark.innerHTML = desc ? '&#9660;' : '&#9650;';
			}
			mark.id = cells[i].id + '_srt';
			mark.style.marginLeft = '4px';
			div.appendChild(mark);
		}
	}
};

// --- header: hover and column resize ---

SyleToDataGrid.prototype.hm = function(td, e)
{
	var s = this.g[td.id.substring(0, td.id.indexOf('_cl'))];
	if(s == null || s.rsz != null)
	{
		return;
	}
	this.cc(td, s.c.ccp + 'GridHeaderTDOver', true);
	td.style.cursor = this.re(s, td, e) ? 'col-resize' : (s.c.cnsrt.indexOf(',' + td.id.substring(s.id.length + 1) + ',') > -1 ? 'default' : 'pointer');
};

SyleToDataGrid.prototype.uh = function(td)
{
	var id = td.id.substring(0, td.id.indexOf('_cl'));
	if(this.g[id] != null)
	{
		this.cc(td, this.g[id].c.ccp + 'GridHeaderTDOver', false);
	}
};

// is the mouse on the right edge of a resizable column?
SyleToDataGrid.prototype.re = function(s, td, e)
{
	if(s.c.cnrsz.indexOf(',' + td.id.substring(s.id.length + 1) + ',') > -1)
	{
		return false;
	}
	return e.clientX >= td.getBoundingClientRect().right - 5;
};

// start a column resize
SyleToDataGrid.prototype.rd = function(td, e)
{
	var s = this.g[td.id.substring(0, td.id.indexOf('_cl'))];
	if(s == null || !this.re(s, td, e))
	{
		return true;
	}
	var me = this, cn = this.$(s.id + '_RwCnDv'), mk = this.$(s.id + '_RcDv');
	var col = td.cellIndex, x0 = e.clientX, left = cn.getBoundingClientRect().left;
	s.rsz = {col: col, w: s.wds[col]};
	mk.style.height = cn.clientHeight + 'px';
	mk.style.top = cn.scrollTop + 'px';
	mk.style.left = (e.clientX - left + cn.scrollLeft) + 'px';
	mk.style.visibility = 'visible';
	document.onmousemove = function(ev)
	{
		ev = ev || window.event;
		var w = Math.min(Math.max(s.rsz.w + ev.clientX - x0, 12), 1024);
		mk.style.left = (td.getBoundingClientRect().left + w - left + cn.scrollLeft) + 'px';
		return false;
	};
	document.onmouseup = function(ev)
	{
		ev = ev || window.event;
		document.onmousemove = null;
		document.onmouseup = null;
		mk.style.visibility = 'hidden';
		s.wds[col] = Math.min(Math.max(s.rsz.w + ev.clientX - x0, 12), 1024);
		s.rsz = null;
		s.nosrt = true;
		setTimeout(function(){s.nosrt = false;}, 0);
		me.cw(s);
		me.$(s.id + '_RwTb').style.width = me.tw(s) + 'px';
		var cols = me.$(s.id + '_RwTb').getElementsByTagName('col');
		cols[col].style.width = s.wds[col] + 'px';
		me.sz(s);
	};
	return false;
};

// total width of the columns
SyleToDataGrid.prototype.tw = function(s)
{
	var tw = 0;
	for(var i = 0; i < s.wds.length; i++)
	{
		tw += s.wds[i];
	}
	return tw;
};

// apply the column widths to the header and keep them for a postback
SyleToDataGrid.prototype.cw = function(s)
{
	var hdTb = this.$(s.id + '_HdTb');
	var cols = hdTb.getElementsByTagName('col');
	var v = [];
	for(var i = 0; i < s.wds.length; i++)
	{
		cols[i].style.width = s.wds[i] + 'px';
		v.push("'" + s.wds[i] + "'");
	}
	cols[s.wds.length].style.width = '20px';
	hdTb.style.width = (this.tw(s) + 20) + 'px';
	this.$('cws_' + s.id + '_vs').value = v.join(',');
};

// size of the grid: Height, or the data's size when AutoResize says so
SyleToDataGrid.prototype.sz = function(s)
{
	var c = s.c, id = s.id, a = c.aursz || '';
	var gd = this.$(id + '_GrDv'), cn = this.$(id + '_RwCnDv'), br = this.$(id + '_BtmBr'), tb = this.$(id + '_RwTb');
	if(a.indexOf('w') > -1)
	{
		var w = (this.tw(s) + 20 + gd.offsetWidth - gd.clientWidth) + 'px';
		gd.style.width = w;
		this.$(id + '_GrRwDv').style.width = w;
	}
	var h = parseInt(c.hght, 10) - this.$(id + '_HdDv').offsetHeight - (br != null ? br.offsetHeight : 0) - (gd.offsetHeight - gd.clientHeight);
	if(a.indexOf('h') > -1)
	{
		h = tb.offsetHeight + (cn.offsetHeight - cn.clientHeight);
	}
	cn.style.height = Math.max(h, 20) + 'px';
};

// --- rows ---

SyleToDataGrid.prototype.tr = function(e)
{
	var el = (e || window.event).target;
	while(el != null && el.tagName != 'TR')
	{
		el = el.parentNode;
	}
	return el;
};

// select a row
SyleToDataGrid.prototype.sr = function(id, tr)
{
	var s = this.g[id], c = s.c;
	var rid = tr.id.substring(id.length + 3);
	var old = this.$(id + '_rw' + s.sel);
	if(old != null)
	{
		this.rc(s, old, 'GridRowSelected', false);
	}
	this.rc(s, tr, 'GridRowSelected', true);
	s.sel = rid;
	this.cur = id;
	this.$('sri_' + id + '_vs').value = rid;
	if(c.ClSel && typeof(window[c.ClSel]) == 'function')
	{
		window[c.ClSel](typeof(s.keys[rid]) == 'string' ? s.keys[rid] : rid);
	}
	if(c.AtPBSel == 'true')
	{
		__doPostBack(c.uid, rid);
	}
};

SyleToDataGrid.prototype.rc = function(s, tr, cls, on)
{
	this.cc(tr, s.c.ccp + cls, on);
};

// --- edit form: insert, update, delete ---

SyleToDataGrid.prototype.OpenFormForInsert = function()
{
	var s = this.g[this.gid()];
	if(s != null)
	{
		this.of(s, 'GetFrmIns', '');
	}
};

SyleToDataGrid.prototype.OpenFormForUpdate = function(rid)
{
	var s = this.g[this.gid()];
	if(s != null)
	{
		this.of(s, 'GetFrmUpd', rid);
	}
};

// open the edit form: its HTML comes from the server
SyleToDataGrid.prototype.of = function(s, cmd, rid)
{
	var me = this;
	this.rq(s, cmd, {RID: rid}, function(x, t)
	{
		var fd = me.$(s.id + '_EdFrmDv');
		if(fd == null)
		{
			return;
		}
		s.frm = {cmd: cmd == 'GetFrmIns' ? 'InsRw' : 'UpdRw', rid: rid};
		var r = me.$(s.id + '_GrDv').getBoundingClientRect();
		fd.innerHTML = t;
		fd.style.position = 'absolute';
		fd.style.left = (r.left + window.pageXOffset + 20) + 'px';
		fd.style.top = (r.top + window.pageYOffset + 30) + 'px';
		fd.style.display = 'block';
	});
};

// the grid of the edit form that holds el
SyleToDataGrid.prototype.fg = function(el)
{
	while(el != null && !(el.id && el.id.match(/_EdFrmDv$/)))
	{
		el = el.parentNode;
	}
	return el == null ? this.g[this.cur] : this.g[el.id.substring(0, el.id.length - 8)];
};

SyleToDataGrid.prototype.CloseForm = function(el)
{
	var s = this.fg(el);
	if(s != null)
	{
		var fd = this.$(s.id + '_EdFrmDv');
		fd.style.display = 'none';
		fd.innerHTML = '';
		s.frm = null;
	}
};

// save the edit form: its fields go to the server by element id
SyleToDataGrid.prototype.SaveForm = function(el)
{
	var s = this.fg(el);
	if(s == null || s.frm == null)
	{
		return;
	}
	var c = s.c, me = this, ins = s.frm.cmd == 'InsRw';
	var cnf = ins ? c.cnfIns : c.cnfUpd;
	if(cnf && !confirm(cnf))
	{
		return;
	}
	var p = {RID: s.frm.rid};
	var fields = this.$(s.id + '_EdFrmDv').querySelectorAll('input, select, textarea');
	for(var i = 0; i < fields.length; i++)
	{
		var f = fields[i];
		if(f.id != '' && f.type != 'button' && f.type != 'submit' && ((f.type != 'checkbox' && f.type != 'radio') || f.checked))
		{
			p[f.id] = f.value;
		}
	}
	this.st(s, ins ? c.BrMsgIn : c.BrMsgUp);
	this.rq(s, s.frm.cmd, p, function(x, t)
	{
		var rid = x.getResponseHeader('DG_RID');
		me.CloseForm(el);
		me.rl(s, rid);
	});
};

SyleToDataGrid.prototype.DeleteRow = function(rid)
{
	var s = this.g[this.gid()];
	if(s == null || (s.c.cnfDlt && !confirm(s.c.cnfDlt)))
	{
		return;
	}
	var me = this;
	this.st(s, s.c.BrMsgDl);
	this.rq(s, 'DelRw', {RID: rid}, function(x, t)
	{
		if(s.sel == rid)
		{
			s.sel = '';
			me.$('sri_' + s.id + '_vs').value = '';
		}
		me.rl(s, '');
	});
};

// reload after a change: the page holding row rid, which is then selected
SyleToDataGrid.prototype.rl = function(s, rid)
{
	var me = this;
	s.c.Pg = [];
	this.gr(s, s.pn, rid || '', s.sci, function()
	{
		var tr = me.$(s.id + '_rw' + rid);
		if(rid && tr != null)
		{
			me.sr(s.id, tr);
		}
	});
};

// --- bottom bar ---

SyleToDataGrid.prototype.MvPgBt = function(img)
{
	this.bi(img, true);
};

SyleToDataGrid.prototype.OuPgBt = function(img)
{
	this.bi(img, false);
};

// the image of a bar button: enabled, disabled or under the mouse
SyleToDataGrid.prototype.bi = function(img, over)
{
	var id = img.id.substring(0, img.id.lastIndexOf('_'));
	var b = img.id.substring(id.length + 1);
	var s = this.g[id];
	if(s == null)
	{
		return;
	}
	var on = b == 'RwN' || ((b == 'PgF' || b == 'PgP') ? s.pn > 1 : s.pn < s.pgs);
	var im = on ? (over && s.c[b + 'o'] ? s.c[b + 'o'] : s.c[b]) : s.c[b + 'd'];
	if(im)
	{
		img.src = im.src;
	}
	img.style.cursor = on ? 'pointer' : 'default';
};

SyleToDataGrid.prototype.st = function(s, msg)
{
	this.ht(s.id + '_PgrStBrTd', msg);
};

// --- helpers ---

// the grid meant by a call: the one the event happened in, else the one last used
SyleToDataGrid.prototype.gid = function()
{
	var e = window.event;
	var el = e ? e.target : null;
	while(el != null && !(el.id && el.id.match(/_GrDv$/)))
	{
		el = el.parentNode;
	}
	return el != null ? el.id.substring(0, el.id.length - 5) : this.cur;
};

SyleToDataGrid.prototype.ht = function(id, html)
{
	var el = this.$(id);
	if(el != null)
	{
		el.innerHTML = html;
	}
};

SyleToDataGrid.prototype.cc = function(el, cls, on)
{
	var list = (' ' + el.className + ' ').replace(' ' + cls + ' ', ' ');
	el.className = (on ? list + cls : list).replace(/^\s+|\s+$/g, '');
};

// a call to the server: the page's own URL, the command and its parameters posted
SyleToDataGrid.prototype.rq = function(s, cmd, params, done)
{
	if(s.busy)
	{
		return;
	}
	s.busy = true;
	var me = this, x = new XMLHttpRequest();
	var body = 'G88F2414E152CE04F=' + cmd + '&CID=' + s.id;
	for(var k in params)
	{
		body += '&' + encodeURIComponent(k) + '=' + encodeURIComponent(params[k]);
	}
	x.open('POST', location.pathname + (s.c.qstr != '' ? '?' + s.c.qstr : ''), true);
	x.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded');
	x.onreadystatechange = function()
	{
		if(x.readyState != 4)
		{
			return;
		}
		s.busy = false;
		var t = x.responseText;
		if(x.status != 200 || t.indexOf(me.ERR) == 0)
		{
			me.st(s, s.c.BrMsgRd);
			alert(x.status != 200 ? 'SyleTo DataGrid: the server answered ' + x.status + '.' : t);
			return;
		}
		done(x, t);
	};
	x.send(body);
};

var dg = new SyleToDataGrid();
