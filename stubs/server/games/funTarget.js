// Stand-in for the casino game server: Fun Target, targets 0-9; a hit pays the stake × 9 × the round's multiplier x.
const spin = () => Math.floor(Math.random() * 10), multi = () => [1, 1, 1, 1, 2, 2, 3, 4][Math.floor(Math.random() * 8)];

module.exports = ctx => {
  const g = 'funTarget', hands = new Map(); // player id -> last hand {_id, round, position, won, taken}
  const r = ctx.rounds(g, {
    result(r) {
      const n = spin(), x = multi();
      r.push(n);
      r.emit('result', { gameName: g, data: n, x });
      for (const [id, h] of hands) if (h.round == r.id) {
        h.won = Math.round((h.position[n] || 0) * 9 * x);
        r.toUser(id, 'winner', { gameName: g, data: { winAmount: h.won } });
      }
    },
  });
  for (let i = 0; i < 10; i++) r.push(spin());
  // bets go to the round still open: this one while betting, the next one during the result phase
  const open = () => r.phase == 'bet' ? r.id : r.id + 1;
  return {
    games: [g],
    // time: seconds since the last result (the client's round runs from result to result, bet + result seconds)
    join(s, u) {
      const h = hands.get(u.id);
      ctx.send(s, 'join', {
        gameName: g, time: r.phase == 'bet' ? r.elapsed() + r.len.result : r.elapsed() - r.len.bet, numbers: r.results.slice(0, 10),
        creditPoint: u.creditPoint, gameData: h && (h.round == open() || h.won && !h.taken) ? [{ _id: h._id, position: h.position, won: h.won }] : [],
      });
    },
    placeBet(s, u, d) {
      const stake = Object.values(d.position).reduce((a, v) => a + v, 0);
      if (!ctx.charge(u, stake)) return;
      const h = { _id: ctx.handId(), round: open(), position: d.position, won: 0 };
      hands.set(u.id, h);
      ctx.send(s, 'placeBet', { gameName: g, handId: h._id });
    },
    takeMoney(s, u, d) {
      const h = hands.get(u.id);
      if (h?._id != d.betid || !h.won || h.taken) return;
      h.taken = true;
      ctx.credit(u, h.won);
    },
  };
};
