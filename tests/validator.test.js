const { test } = require('node:test');
const assert = require('node:assert');
const { Session, browse } = require('./session');

test('Validator checks its control on the server when the form is submitted', async () => {
	const session = new Session();
	await session.get('/Default.aspx');
	for (const [number, message, valid] of [['abc', 'Number 格式不正确', 'False'], ['', 'Number 不能为空', 'False'], ['42', '', 'True']]) {
		await session.post({ Number: number, Submit: 'Submit' });
		assert.strictEqual(session.text('NumberValidator'), message);
		assert.match(session.text('Message'), new RegExp('^IsValid: ' + valid));
	}
});

test('Validator applies each type, the expression, the forbidden words and the comparisons', async () => {
	const session = new Session();
	await session.get('/Rules.aspx');
	const cases = {
		IdCode: ['310104198001010017', '310104198001010018', '格式不正确'],
		Email: ['a.b@example.com', 'a@b', '格式不正确'],
		Phone: ['010-12345678', '12345', '格式不正确'],
		Mobile: ['13912345678', '12912345678', '格式不正确'],
		Url: ['http://www.example.com/a?b=1', 'www.example.com', '格式不正确'],
		Date: ['2024-02-29', '2023-02-29', '格式不正确'],
		Currency: ['1,234.50', '1,23.4', '格式不正确'],
		Expression: ['abc1', 'abc1x', '格式不正确'],
		Words: ['good words', 'so Evil', '不能出现以下文字：bad,evil'],
		Confirm: ['secret', 'other', '输入值与参照值数据不一致'],
		Count: ['11', '10', '输入值必须大于参照值'],
		Size: ['abcd', 'ab', '长度不能少于3个字符'],
	};
	const post = (index) => {
		// More must be greater than Count; its validator has an ErrorText alone.
		const fields = { Password: 'secret', Check: 'Check', More: ['12', '9'][index] };
		for (const name in cases) fields[name] = cases[name][index];
		return session.post(fields);
	};
	await post(0);
	for (const name in cases) assert.strictEqual(session.text(name + 'Rule'), '', name);
	assert.strictEqual(session.text('MoreRule'), '');
	await post(1);
	for (const name in cases) assert.strictEqual(session.text(name + 'Rule'), name + ' ' + cases[name][2], name);
	assert.strictEqual(session.text('MoreRule'), 'Not more than Count');
});

test('Validator refuses invalid input in the browser before the form posts', async () => {
	const window = await browse('/Default.aspx');
	const form = window.document.forms[0];
	const input = window.document.getElementById('Number');
	const span = window.document.getElementById('NumberValidator');
	input.value = 'abc';
	assert.strictEqual(form.onsubmit(), false);
	assert.strictEqual(span.innerHTML, 'Number 格式不正确');
	input.value = '42';
	assert.strictEqual(form.onsubmit(), true);
	window.close();
});

test('Validator in the browser bounds the length and shows its own texts and classes', async () => {
	const window = await browse('/Rules.aspx');
	const $ = (id) => window.document.getElementById(id);
	const check = (id, value) => {
		$(id).value = value;
		$(id).dispatchEvent(new window.Event('blur'));
		return $(id + 'Rule');
	};
	assert.strictEqual(check('Size', 'ab').innerHTML, 'Size 长度不能少于3个字符');
	assert.strictEqual(check('Size', 'abcdef').innerHTML, 'Size 长度不能多于5个字符');
	assert.strictEqual(check('Size', 'abcd').innerHTML, '');
	$('Password').value = 'secret';
	assert.strictEqual(check('Confirm', 'other').innerHTML, 'Confirm 输入值与参照值数据不一致');
	$('Digits').dispatchEvent(new window.Event('focus'));
	assert.strictEqual($('DigitsRule').innerHTML, 'Type digits');
	assert.strictEqual(check('Digits', 'x').innerHTML, 'Digits only');
	assert.strictEqual($('DigitsRule').className, 'tip tip-error');
	assert.strictEqual($('Digits').className, 'input-error');
	assert.strictEqual(check('Digits', '7').innerHTML, 'OK');
	assert.strictEqual($('DigitsRule').className, 'tip');
	assert.strictEqual($('Digits').className, '');
	window.close();
});
