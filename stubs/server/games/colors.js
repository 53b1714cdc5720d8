// Stand-in for the casino game server: Colors, the 1-minute table cp1 and the 3-minute table cp3 (a digit 0-9 each round).
// 1,3,7,9 green; 2,4,6,8 red; 0 red+violet; 5 green+violet; 0-4 small, 5-9 big. A bet pays back ×9 on its digit,
// ×2 on its colour (×1.5 on 0 and 5), ×4.5 on violet, ×2 on big/small.
const names = [...'0123456789', 'green', 'violet', 'red', 'big', 'small'];
const odds = n => ({ [n]: 9, [n % 2 ? 'green' : 'red']: n % 5 ? 2 : 1.5, violet: n % 5 ? 0 : 4.5, [n < 5 ? 'small' : 'big']: 2 });
const digit = () => Math.floor(Math.random() * 10);

module.exports = ctx => {
  const tables = {}, mine = new Map();
  for (const [g, base] of [['cp1', 100000], ['cp3', 300000]]) {
    // the round runs `bet` seconds (the client closes bets 10 s before its end); the result starts the next one
    const r = tables[g] = ctx.rounds(g, {
      result(r) {
        const n = digit(), gameId = base + r.id, pays = odds(n);
        r.push(n + '|' + gameId);
        r.emit('result', { gameName: g, data: n });
        for (const [id, p] of r.bets) {
          const bet = names.reduce((a, k) => a + p[k], 0), won = names.reduce((a, k) => a + p[k] * (pays[k] || 0), 0);
          ctx.credit(ctx.byId(id), won);
          r.toUser(id, 'winner', { gameName: g, data: { winAmount: won } });
          const h = mine.get(g + id) || mine.set(g + id, []).get(g + id);
          h.unshift({ gameId, bet, won });
          h.splice(10);
        }
      },
    });
    r.gameId = () => base + r.id;
    for (let i = 9; i >= 0; i--) r.push(digit() + '|' + (base - i));
  }
  return {
    games: ['cp1', 'cp3'],
    join(s, u, d, g) {
      const r = tables[g], p = r.bets.get(u.id);
      ctx.send(s, 'join', { time: r.elapsed(), max: r.len.bet, gameId: r.gameId(), gameName: g, creditPoint: u.creditPoint,
        numbers: r.results.slice(0, 10), gameData: p ? [{ position: p }] : [] });
    },
    // position {"0".."9", green, violet, red, big, small: amount}; one round's bets add up in one position
    placeBet(s, u, d, g) {
      const r = tables[g], add = k => +d.position[k] || 0;
      if (r.phase != 'bet' || !ctx.charge(u, names.reduce((a, k) => a + add(k), 0))) return;
      const p = r.bets.get(u.id) || r.bets.set(u.id, Object.fromEntries(names.map(k => [k, 0]))).get(u.id);
      for (const k of names) p[k] += add(k);
      ctx.send(s, 'placeBet', { gameName: g, gameId: r.gameId(), handId: ctx.handId() });
    },
    getMyBetData(s, u, d, g) {
      ctx.send(s, 'getMyBetData', { gameName: g, getMyBetDat: mine.get(g + u.id) || [] });
    },
  };
};
