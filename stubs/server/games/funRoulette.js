// Stand-in for the casino game server: Fun Roulette (funRoulette), numbers 0-36 and 37 for "00", a result every round;
// a win waits on the server until the player takes it (takeMoney).
const spin = () => Math.floor(Math.random() * 38);
// a spot {<BetName>: [numbers], amount} pays amount × 36 ÷ the numbers it covers
const win = (pos, n) => pos.reduce((a, p) => { const nums = p[Object.keys(p)[0]]; return a + (nums.includes(n) ? p.amount * 36 / nums.length : 0); }, 0);

module.exports = ctx => {
  const g = 'funRoulette', wins = new Map();
  // time: seconds since the last result, as the client counts its round (betting closes 10 s before the next result)
  const r = ctx.rounds(g, {
    result(r) {
      const n = spin();
      r.push(n);
      r.emit('result', { gameName: g, data: n });
      for (const [id, [h]] of r.bets) {
        h.won = win(h.position, n);
        if (h.won > 0) wins.set(id, h);
        r.toUser(id, 'winner', { gameName: g, data: { winAmount: h.won } });
      }
    },
  });
  for (let i = 0; i < 15; i++) r.push(spin());
  return {
    games: [g],
    join(s, u) {
      const w = wins.get(u.id);
      ctx.send(s, 'join', { gameName: g, time: r.elapsed(), numbers: r.results.slice(0, 15), creditPoint: u.creditPoint,
        gameData: w ? [w] : r.bets.get(u.id) || [] });
    },
    placeBet(s, u, d) {
      if (!ctx.charge(u, d.position.reduce((a, p) => a + p.amount, 0))) return;
      const hands = r.betsOf(u.id);
      if (!hands[0]) hands.push({ _id: ctx.handId(), won: 0, position: [] });
      hands[0].position.push(...d.position);
      ctx.send(s, 'placeBet', { gameName: g, handId: hands[0]._id });
    },
    takeMoney(s, u, d) {
      const w = wins.get(u.id);
      if (w?._id != d.betid) return;
      wins.delete(u.id);
      ctx.credit(u, w.won);
    },
  };
};
