// Stand-in for the casino game server: Andar Bahar (andarBahar), a house card, then cards dealt alternately until one matches its value.
const suits = ['clubs', 'hearts', 'spades', 'diamonds'], values = ['A', '2', '3', '4', '5', '6', '7', '8', '9', '10', 'J', 'Q', 'K'];
// a shuffled deck: the house card, then the deal from the side its colour names (black: Andar, red: Bahar) to the first match
function deal() {
  const d = suits.flatMap(suit => values.map(value => ({ suit, value })));
  for (let i = d.length - 1; i > 0; i--) { const j = Math.floor(Math.random() * (i + 1)); [d[i], d[j]] = [d[j], d[i]]; }
  const house = d.pop(), cards = { andar: [], bahar: [] };
  let side = house.suit == 'clubs' || house.suit == 'spades' ? 'andar' : 'bahar';
  for (const c of d) {
    cards[side].push(c);
    if (c.value == house.value) break;
    side = side == 'andar' ? 'bahar' : 'andar';
  }
  return { house, cards, side };
}
const row = ({ house, side }) => `${house.value}-${house.suit}|${side}`;
const sum = (bets, side) => bets.reduce((a, b) => a + b[side], 0);

module.exports = ctx => {
  const g = 'andarBahar', len = ctx.settings.rounds[g];
  const r = ctx.rounds(g, {
    start(r) {
      r.len = len;
      r.deal = deal();
      r.emit('newRound', { gameName: g, time: 0, total: len.bet });
      r.emit('houseCard', { gameName: g, ...r.deal.house });
    },
    // a bet on the winning side pays 1 to 1; the result phase is a second a card, then `result` seconds
    result(r) {
      const { cards, side } = r.deal;
      r.push(row(r.deal));
      r.emit('result', { gameName: g, andarCards: cards.andar, baharCards: cards.bahar, winningSide: side });
      for (const [id, bets] of r.bets) {
        const u = ctx.byId(id), winAmount = 2 * sum(bets, side);
        ctx.credit(u, winAmount);
        r.toUser(id, 'winner', { gameName: g, betPoint: sum(bets, 'andar') + sum(bets, 'bahar'), winAmount, creditPoint: u.creditPoint });
      }
      r.len = { ...len, result: cards.andar.length + cards.bahar.length + len.result };
    },
  });
  for (let i = 0; i < 4; i++) r.push(row(deal()));
  return {
    games: [g],
    join(s, u) {
      ctx.send(s, 'join', { gameName: g, time: r.elapsed(), total: len.bet, gamelastdata: r.results.slice(0, 4), creditPoint: u.creditPoint });
      ctx.send(s, 'houseCard', { gameName: g, ...r.deal.house });
    },
    placeBet(s, u, d) {
      if (r.phase != 'bet' || !ctx.charge(u, d.andar + d.bahar)) return;
      r.betsOf(u.id).push({ andar: d.andar, bahar: d.bahar });
      ctx.send(s, 'placeBet', { gameName: g, handId: ctx.handId() });
    },
  };
};
