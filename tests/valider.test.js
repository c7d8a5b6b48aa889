const { test } = require('node:test');
const assert = require('node:assert');
const { Session } = require('./session');

async function image(session, path) {
	const response = await session.request(path);
	const body = Buffer.from(await response.arrayBuffer());
	assert.strictEqual(response.headers.get('content-type'), 'image/gif');
	assert.strictEqual(body.subarray(0, 4).toString(), 'GIF8');
}

test('Valider draws a code into the session and Validate passes that code alone', async () => {
	const session = new Session();
	const page = await session.get('/Default.aspx');
	const src = /<img id="Captcha" src="([^"]+)"/.exec(page)[1];
	await image(session, '/Default.aspx' + src);
	const code = new Session();
	code.cookies = session.cookies;
	await code.get('/Code.aspx');
	assert.match(code.text('Code'), /^[0-8]{4}$/);
	// The code is made of the digits 0 to 8, so 9999 is always wrong. A code passes once.
	const drawn = code.text('Code');
	for (const [typed, result] of [['', 'False'], ['9999', 'False'], [drawn, 'True'], [drawn, 'False']]) {
		await session.post({ Number: '1', Code: typed, Submit: 'Submit' });
		assert.strictEqual(session.text('Message'), 'IsValid: True, Valider: ' + result);
	}
});

test('Valider draws a font size given in pixels', async () => {
	await image(new Session(), '/Code.aspx?GetVaild=1');
});
