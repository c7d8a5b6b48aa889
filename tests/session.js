// A browser-like visit to the served pages: keeps the ASP.NET session cookie and posts a page's
// form back with its hidden fields, as the page's own post-back does. browse loads a page in
// jsdom with its scripts, as Internet Explorer, so that the page is rendered uplevel.
const { JSDOM, ResourceLoader } = require('jsdom');
const BASE_URL = process.env.BASE_URL || 'http://127.0.0.1:8081';
const IE = 'Mozilla/4.0 (compatible; MSIE 8.0; Windows NT 6.1; Trident/4.0)';

class Session {
	constructor(userAgent) {
		this.userAgent = userAgent;
		this.cookies = {};
	}

	async request(path, options = {}) {
		const headers = { ...options.headers };
		const cookie = Object.entries(this.cookies).map(([name, value]) => name + '=' + value).join('; ');
		if (cookie) headers.cookie = cookie;
		if (this.userAgent) headers['user-agent'] = this.userAgent;
		const response = await fetch(BASE_URL + path, { ...options, headers, redirect: 'manual' });
		for (const line of response.headers.getSetCookie()) {
			const [name, value] = line.split(';')[0].split('=');
			this.cookies[name] = value;
		}
		return response;
	}

	async get(path) {
		this.path = path;
		this.page = await (await this.request(path)).text();
		return this.page;
	}

	// Posts the last page's form: its hidden fields, then the given ones.
	async post(fields) {
		const hidden = {};
		for (const [, name, value] of this.page.matchAll(/<input type="hidden" name="([^"]+)" id="[^"]*" value="([^"]*)"/g))
			hidden[name] = value;
		const response = await this.request(this.path, {
			method: 'POST',
			headers: { 'content-type': 'application/x-www-form-urlencoded' },
			body: new URLSearchParams({ ...hidden, ...fields }),
		});
		this.page = await response.text();
		return this.page;
	}

	// The text of the element with this id in the last page.
	text(id) {
		const match = new RegExp('<(\\w+)[^>]* id="' + id + '"[^>]*>([\\s\\S]*?)</\\1>').exec(this.page);
		return match && match[2];
	}
}

async function browse(path) {
	const dom = await JSDOM.fromURL(BASE_URL + path, { runScripts: 'dangerously', resources: new ResourceLoader({ userAgent: IE }) });
	const window = dom.window;
	if (window.document.readyState !== 'complete')
		await new Promise((resolve) => window.addEventListener('load', resolve));
	return window;
}

module.exports = { BASE_URL, Session, browse };
