const { test } = require('node:test');
const assert = require('node:assert');
const { Session, browse } = require('./session');

function pageText(session) {
	return /当前第<font[^>]*> (\d+\/\d+) <\/font>页/.exec(session.page)[1];
}

test('WebPager shows the page, moves with its links and its go-to box, and reports the page', async () => {
	const session = new Session();
	await session.get('/Default.aspx');
	assert.strictEqual(pageText(session), '1/3');
	await session.post({ __EVENTTARGET: 'Pager', __EVENTARGUMENT: '_Next' });
	assert.strictEqual(pageText(session), '2/3');
	assert.strictEqual(session.text('Message'), 'PageChanged: 2');
	await session.post({ __EVENTTARGET: 'Pager', __EVENTARGUMENT: '_Go', 'Pager$_pageinput': '3' });
	assert.strictEqual(pageText(session), '3/3');
	assert.strictEqual(session.text('Message'), 'PageChanged: 3');
});

test('WebPager keeps the page in range and ignores a go-to box that holds no number', async () => {
	const session = new Session();
	await session.get('/Default.aspx');
	await session.post({ __EVENTTARGET: 'Pager', __EVENTARGUMENT: '_Prev' });
	assert.strictEqual(pageText(session), '1/3');
	assert.strictEqual(session.text('Message'), 'PageChanged: 1');
	await session.post({ __EVENTTARGET: 'Pager', __EVENTARGUMENT: '_Go', 'Pager$_pageinput': '9' });
	assert.strictEqual(pageText(session), '3/3');
	await session.post({ __EVENTTARGET: 'Pager', __EVENTARGUMENT: '_Next' });
	assert.strictEqual(pageText(session), '3/3');
	await session.post({ __EVENTTARGET: 'Pager', __EVENTARGUMENT: '_Go', 'Pager$_pageinput': 'abc' });
	assert.strictEqual(pageText(session), '3/3');
	assert.strictEqual(session.text('Message'), 'PageChanged: 3');
});

test('WebPager writes its font decoration as CSS text-decoration', async () => {
	const page = await new Session().get('/Rules.aspx');
	assert.match(page, /<table[^>]* style="[^"]*text-decoration:underline;/);
});

test('WebPager checks the go-to box against its own pages and posts to itself when a page has two', async () => {
	const window = await browse('/Rules.aspx');
	const posts = [], alerts = [];
	// Browsers look up document.all by id; jsdom has no document.all.
	window.document.all = new Proxy({}, { get: (all, id) => window.document.getElementById(id) });
	window.__doPostBack = (target, argument) => posts.push(target + ' ' + argument);
	window.alert = (text) => alerts.push(text);
	for (const page of ['4', '3']) {
		window.document.getElementById('Other$_pageinput').value = page;
		window.document.getElementById('Other$_Go').click();
	}
	assert.deepStrictEqual(alerts, ['页数必须介于1和3之间！']);
	assert.deepStrictEqual(posts, ['Other _Go']);
	window.close();
});
