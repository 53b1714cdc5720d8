// Stand-in for the casino game server: Play2Win, the timed 0-9 wheel with a multiplier (playToWin) and its manual spin (playToWinManual).
const digit = () => Math.floor(Math.random() * 10);
const multi = () => [1, 1, 1, 1, 1, 1, 2, 2, 3, 4][digit()];
const stake = pos => Object.values(pos).reduce((a, v) => a + +v, 0);
// the stake on the result digit pays 9 times, times the multiplier
const win = (pos, n, x) => (+pos[n] || 0) * 9 * x;
const hotCold = ns => {
  const c = [...Array(10).keys()].sort((a, b) => ns.filter(v => v == b).length - ns.filter(v => v == a).length || a - b);
  return { hot: c.slice(0, 4), cold: c.slice(-4) };
};

module.exports = ctx => {
  const g = 'playToWin';
  const t = ctx.rounds(g, {
    // The bets close as the client's 60 s count runs out; the result follows `result - spin` s later, after the client's clear
    // of bets its timer sent (15 s after it sends them at 9 s left), and the next bets open as the client's wheel (4.9 s) stops.
    result: r => ctx.after(r.len.result - r.len.spin, () => {
      const n = digit(), x = multi();
      r.push({ n, x });
      r.emit('result', { gameName: g, data: n, x });
      for (const [id, bets] of r.bets) {
        const w = bets.reduce((a, p) => a + win(p, n, x), 0);
        ctx.credit(ctx.byId(id), w);
        r.toUser(id, 'winner', { gameName: g, data: { winAmount: w } });
      }
    }),
  });
  for (let i = 0; i < 15; i++) t.push({ n: digit(), x: multi() });
  return {
    games: [g, 'playToWinManual'],
    // time: seconds into the 60 s round as the client counts it: the result phase (the wait for the result, then the spin), then the bets
    join(s, u, d, game) {
      const bet = t.phase == 'bet', ns = t.results.map(v => v.n);
      ctx.send(s, 'join', game != g ? { gameName: game, creditPoint: u.creditPoint } : {
        gameName: g, creditPoint: u.creditPoint, time: bet ? t.elapsed() + t.len.result : t.elapsed() - t.len.bet,
        numbers: ns.slice(0, 10), x: t.results.slice(0, 10).map(v => v.x), ...hotCold(ns),
      });
    },
    placeBet(s, u, d) {
      if (t.phase != 'bet' || !ctx.charge(u, stake(d.position))) return;
      t.betsOf(u.id).push(d.position);
      ctx.send(s, 'placeBet', { gameName: g, handId: ctx.handId() });
    },
    placeBetManualSpin(s, u, d, game) {
      const pos = Object.assign({}, ...d.position), n = digit(), w = win(pos, n, 1);
      if (!ctx.charge(u, stake(pos))) return;
      ctx.credit(u, w);
      ctx.send(s, 'result', { gameName: game, data: n, handId: ctx.handId(), winAmount: w });
    },
  };
};
