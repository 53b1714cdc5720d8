// Stand-in for the casino game server: Roulette Mini, timed tables rouletteTimer60/rouletteTimer40 and the spin table roulette.
const spin = () => Math.floor(Math.random() * 37);
const stake = pos => pos.reduce((a, p) => a + p.amount, 0);
// a spot {<BetName>: [numbers], amount} pays amount × 36 ÷ the numbers it covers
const win = (pos, n) => pos.reduce((a, p) => { const nums = p[Object.keys(p)[0]]; return a + (nums.includes(n) ? p.amount * 36 / nums.length : 0); }, 0);
const hotCold = res => {
  const c = [...Array(37).keys()].sort((a, b) => res.filter(x => x == b).length - res.filter(x => x == a).length || a - b);
  return { hot: c.slice(0, 5), cold: c.slice(-5) };
};

module.exports = ctx => {
  const tables = {};
  for (const g of ['rouletteTimer60', 'rouletteTimer40']) {
    tables[g] = ctx.rounds(g, {
      result(r) {
        const n = spin();
        r.push(n);
        r.emit('result', { gameName: g, data: n });
        for (const [id, bets] of r.bets) {
          const w = bets.reduce((a, b) => a + win(b.position, n), 0);
          ctx.credit(ctx.byId(id), w);
          r.toUser(id, 'winner', { gameName: g, data: { winAmount: w } });
        }
      },
    });
    for (let i = 0; i < 15; i++) tables[g].push(spin());
  }
  return {
    games: ['rouletteTimer60', 'rouletteTimer40', 'roulette'],
    // time: seconds into the round as the client counts it, 13 s of spin then the betting time
    join(s, u, d, g) {
      const r = tables[g], bet = r?.phase == 'bet';
      ctx.send(s, 'join', !r ? { gameName: g, creditPoint: u.creditPoint } : {
        gameName: g, time: bet ? r.elapsed() + r.len.result : r.elapsed() - r.len.bet, numbers: r.results.slice(0, 15),
        ...hotCold(r.results), creditPoint: u.creditPoint, gameData: bet ? r.betsOf(u.id).map(b => ({ position: b.position })) : [],
      });
    },
    placeBet(s, u, d, g) {
      const r = tables[g];
      if (r.phase != 'bet' || !ctx.charge(u, stake(d.position))) return;
      const handId = ctx.handId();
      r.betsOf(u.id).push({ handId, position: d.position });
      ctx.send(s, 'placeBet', { gameName: g, handId });
    },
    placeBetRoulette(s, u, d, g) {
      if (!ctx.charge(u, stake(d.position))) return;
      const n = spin(), w = win(d.position, n);
      ctx.credit(u, w);
      ctx.send(s, 'result', { gameName: g, data: n, handId: ctx.handId(), winAmount: w });
    },
  };
};
