const { test } = require('node:test');
const assert = require('node:assert');
const { Session } = require('./session');

function checked(session, id) {
	return new RegExp('<input id="' + id + '"[^>]* checked="checked"').test(session.page);
}

test('RadioButton posts its group and raises CheckedChanged for the newly checked button alone', async () => {
	const session = new Session();
	await session.get('/Default.aspx');
	assert.ok(checked(session, 'First'));
	await session.post({ __EVENTTARGET: 'Second', Choice: 'Second' });
	assert.ok(checked(session, 'Second'));
	assert.ok(!checked(session, 'First'));
	assert.strictEqual(session.text('Message'), 'CheckedChanged: Second ');
});

test('RadioButton raises nothing when the checked button is posted again', async () => {
	const session = new Session();
	await session.get('/Default.aspx');
	await session.post({ __EVENTTARGET: 'Second', Choice: 'First' });
	assert.ok(checked(session, 'First'));
	assert.strictEqual(session.text('Message'), '');
});

test('RadioButton in checkbox mode takes whether the box was ticked from the post', async () => {
	const session = new Session();
	await session.get('/Rules.aspx');
	await session.post({ Boxes: 'Box', Check: 'Check' });
	assert.ok(checked(session, 'Box'));
	await session.post({ Check: 'Check' });
	assert.ok(!checked(session, 'Box'));
});
