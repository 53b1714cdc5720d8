// Stand-in for the casino game server: HTTP API (login, password, app versions, bundles) and the socket.io games.
const http = require('http'), fs = require('fs'), path = require('path'), crypto = require('crypto');
const { Server } = require('socket.io');
const env = process.env, here = p => path.join(__dirname, p), scale = +env.TIME_SCALE || 1;
const usersFile = env.USERS_FILE || here('users.json');
const settings = JSON.parse(fs.readFileSync(env.SETTINGS_FILE || here('settings.json'), 'utf8'));
const users = JSON.parse(fs.readFileSync(usersFile, 'utf8'));
const save = () => fs.writeFileSync(usersFile, JSON.stringify(users, null, 2) + '\n');
const byId = id => users.find(u => u.id == id);
const logoutMessage = 'You are logged in from another device.';

// JWT (HS256); the newest token of a user is the valid one (any signed one until the user logs in after a restart)
const b64 = o => Buffer.from(JSON.stringify(o)).toString('base64url');
const sign = s => crypto.createHmac('sha256', settings.jwtSecret).update(s).digest('base64url');
const latest = new Map();
function newToken(u) {
  const s = b64({ alg: 'HS256', typ: 'JWT' }) + '.' + b64({ id: u.id, userName: u.userName, creditPoint: Math.floor(u.creditPoint),
    name: u.name, iat: Math.floor(Date.now() / 1000), jti: crypto.randomBytes(6).toString('hex') });
  const t = s + '.' + sign(s);
  latest.set(u.id, t);
  return t;
}
function verify(t) {
  const [h, p, sg] = String(t).replace(/^Bearer /, '').split('.');
  if (!sg || sign(h + '.' + p) !== sg) return;
  const u = byId(JSON.parse(Buffer.from(p, 'base64url')).id), t2 = [h, p, sg].join('.');
  return u && (latest.get(u.id) ?? t2) === t2 ? u : undefined;
}

// HTTP API
const reply = (res, code, body, type = 'application/json') => {
  const b = Buffer.isBuffer(body) ? body : Buffer.from(JSON.stringify(body));
  res.writeHead(code, { 'Content-Type': type, 'Content-Length': b.length }).end(b);
};
const form = (req, body) => /multipart/.test(req.headers['content-type'])
  ? Object.fromEntries([...body.matchAll(/name="([^"]*)"[^]*?\r\n\r\n([^\r]*)/g)].map(m => [m[1], m[2]]))
  : Object.fromEntries(new URLSearchParams(body));
const server = http.createServer((req, res) => {
  let body = '';
  req.on('data', c => body += c).on('end', () => {
    const url = new URL(req.url, 'http://x').pathname, f = form(req, body), post = req.method == 'POST';
    if (post && url == '/api/auth/player/login') {
      const u = users.find(u => u.userName === f.userName && u.password === f.password);
      return u ? reply(res, 200, { success: true, token: newToken(u) }) : reply(res, 401, { error: 'Invalid username or password.' });
    }
    if (post && url == '/api/auth/updatepassword') {
      const u = verify(req.headers.authorization);
      if (!u) return reply(res, 401, { error: 'Unauthorized.' });
      if (u.password !== f.currentPassword) return reply(res, 200, { error: 'Current password is incorrect.' });
      u.password = f.newPassword;
      save();
      return reply(res, 200, { success: 'true' });
    }
    if (url == '/cardgame/office/public/api/app-versions')
      return reply(res, 200, JSON.parse(JSON.stringify(settings.appVersions), (k, v) => typeof v == 'string' && v[0] == '/' ? 'http://' + req.headers.host + v : v));
    const file = /^\/bundles\/\w+$/.test(url) && here(url);
    if (file && fs.existsSync(file)) return reply(res, 200, fs.readFileSync(file), 'application/octet-stream');
    reply(res, 404, { error: 'Not found.' });
  });
});

// socket.io: req {en, data} in, res {en, data} out; other events go to the game's module
const io = new Server(server);
let hands = 100000;
const ctx = {
  settings, scale, users, byId, io, save,
  after: (sec, f) => setTimeout(f, sec * 1000 / scale),
  charge(u, amount) {
    if (u.creditPoint < amount) return false;
    u.creditPoint = Math.round((u.creditPoint - amount) * 100) / 100;
    save();
    return true;
  },
  credit(u, amount) { u.creditPoint = Math.round((u.creditPoint + amount) * 100) / 100; save(); },
  handId: () => String(++hands),
  send: (s, en, data) => s.emit('res', { en, data }),
  emit: (room, en, data) => io.to(room).emit('res', { en, data }),
  toUser(id, room, en, data) {
    for (const s of io.sockets.sockets.values()) if (s.data.uid == id && s.rooms.has(room)) s.emit('res', { en, data });
  },
  rounds: (name, hooks) => require('./rounds')(ctx, name, hooks),
};
const games = {};
for (const f of fs.readdirSync(here('games'))) {
  const m = require('./games/' + f)(ctx);
  for (const g of m.games) games[g] = m;
}
function bind(s, u, token) {
  for (const o of io.sockets.sockets.values())
    if (o !== s && o.data.uid == u.id && o.data.token !== token) {
      ctx.send(o, 'logout', { message: logoutMessage });
      o.data.uid = undefined;
      for (const r of o.rooms) if (r !== o.id) o.leave(r);
    }
  s.data.uid = u.id;
  s.data.token = token;
}
io.on('connection', s => s.on('req', msg => {
  if (typeof msg == 'string') msg = JSON.parse(msg);
  const en = msg.en, d = (typeof msg.data == 'string' ? JSON.parse(msg.data) : msg.data) || {};
  let u = byId(s.data.uid ?? d.playerId ?? d.userId);
  if (en == 'checkLogin' || en == 'join') {
    u = verify(d.token);
    if (!u) return ctx.send(s, 'logout', { message: logoutMessage });
    bind(s, u, d.token.replace(/^Bearer /, ''));
    if (en == 'checkLogin') return;
    s.data.game = d.gameName;
    s.join(d.gameName);
  }
  const game = en == 'join' ? d.gameName : d.gameName || s.data.game;
  games[game]?.[en]?.(s, u, d, game);
  if (en == 'leaveRoom') s.leave(game);
}));

server.listen(+env.PORT || 3000, () => console.log('listening ' + server.address().port));
