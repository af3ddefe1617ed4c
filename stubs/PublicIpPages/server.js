/*
 * Stand-in for the two outside pages that syneTia's NetBase.GetLocalPublicIp reads through the HTTP
 * proxy (http://www.ip138.com/ips138.asp and http://www.net.cn/static/customercare/yourip.asp), which
 * can't be reached from here (see README). Run it as `node server.js <port>` and point http_proxy at
 * http://127.0.0.1:<port>: each page answers with the address that the request came from, in the
 * form that NetBase reads from it; any other URL gets 404.
 */
'use strict';
const http = require('http');

const pages = {
    'http://www.ip138.com/ips138.asp': ip => `您的IP地址是：[${ip}]`,
    'http://www.net.cn/static/customercare/yourip.asp': ip => `您的本地上网IP是：<h2>${ip},</h2>`
};

const port = Number(process.argv[2]);
http.createServer((req, res) => {
    const page = pages[req.url];
    if (!page) {
        res.writeHead(404);
        res.end();
        return;
    }
    res.writeHead(200, { 'Content-Type': 'text/html; charset=utf-8' });
    res.end(`<html><head><meta charset="utf-8"></head><body>${page(req.socket.remoteAddress)}</body></html>`);
}).listen(port, '127.0.0.1', () => console.log('listening on ' + port));
