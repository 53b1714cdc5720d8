// Stand-in for the casino game server: the 3D zero roulette (rouletteZero3D): rounds, tickets from ROULETTE_ZERO_3D_PLACE_BET,
// history, report, claim, all claim and cancel.
const crypto = require('crypto');
const N = [...Array(37).keys()].slice(1), RED = [1, 3, 5, 7, 9, 12, 14, 16, 18, 19, 21, 23, 25, 27, 30, 32, 34, 36];
// the numbers each bet box of the board covers
const covers = {
  Dozen1: N.filter(n => n <= 12), Dozen2: N.filter(n => n > 12 && n <= 24), Dozen3: N.filter(n => n > 24),
  Col1: N.filter(n => n % 3 == 1), Col2: N.filter(n => n % 3 == 2), Col3: N.filter(n => n % 3 == 0),
  '1to18': N.filter(n => n <= 18), '19to36': N.filter(n => n > 18), Even: N.filter(n => n % 2 == 0), Odd: N.filter(n => n % 2),
  Red: RED, Black: N.filter(n => !RED.includes(n)),
};
for (let n = 0; n <= 36; n++) covers[n] = [n];
const bet_config = { min: { in: 2, out: 2 }, max: { in: 5000, out: 5000 } };
const rand = k => Math.floor(Math.random() * k), sum = (a, f) => a.reduce((s, t) => s + f(t), 0);
const clock = ms => new Date(ms).toTimeString().slice(0, 8);
const day = s => { const [d, m, y] = s.split('/'); return new Date(y, m - 1, d); };

module.exports = ctx => {
  const G = 'rouletteZero3D', tickets = [], cards = [], ms = s => s * 1000 / ctx.scale;
  for (let i = 0; i < 10; i++) cards.push(rand(37) + '|0');
  let draw = { wins: {} };
  // a box pays its amount x 36 / the numbers it covers, all x the round's reward (when not 0)
  const payout = (bets, n, x) => sum(Object.entries(bets), ([b, a]) => covers[b].includes(n) ? a * 36 / covers[b].length : 0) * (x || 1);
  const drawAt = r => r.start + ms(r.len.bet) + (r.phase == 'bet' ? 0 : ms(r.len.bet + r.len.result));
  const r = ctx.rounds(G, {
    start(r) { r.emit('START_MAIN_TIMER', { timer: r.len.bet }); },
    result(r) {
      const n = rand(37), x = rand(5) ? 0 : [2, 3, 5][rand(3)];
      draw = { n, x, wins: {} };
      r.emit('START_SPIN', { timer: r.len.spin, win_card: n, reward: x });
      for (const t of tickets.filter(t => t.game_id == r.id && t.status == 0)) {
        const w = t.total_win_amount = payout(t.bets, n, x), u = ctx.byId(t.uid);
        t.result_card = String(n);
        t.status = !w ? 4 : t.AC ? 3 : 2;
        if (t.status == 3) ctx.credit(u, w);
        draw.wins[t.uid] = (draw.wins[t.uid] || 0) + w;
      }
      ctx.after(r.len.spin, () => {
        cards.push(n + '|' + x);
        cards.shift();
        r.emit('WINNING_SCREEN', { next_deal_time: clock(drawAt(r)), last_win_cards: cards });
        for (const [id, w] of Object.entries(draw.wins))
          if (w) r.toUser(id, 'CONGO_WINNING', { take: true, win_amount: w, balance: ctx.byId(id).creditPoint });
        const time = r.len.result - r.len.spin;
        r.emit('START_NEW_ROUND', { time, msg: 'Next round in ' + time + ' s' });
      });
    },
  });
  const mine = (u, d) => tickets.filter(t => t.uid == u.id && new Date(t.createdAt) >= day(d.from) && new Date(t.createdAt) < +day(d.to) + 864e5);
  const history = (s, u, d, balance) => ctx.send(s, 'GAME_HISTORY', { game_lists: mine(u, d).map(({ uid, AC, ...row }) => row), balance });
  const claim = (u, t) => { ctx.credit(u, t.total_win_amount); t.status = 3; };
  return {
    games: [G],
    join(s, u) {
      const e = r.elapsed(), bet = r.phase == 'bet', spin = e - r.len.bet;
      ctx.send(s, 'JOIN_OLD_GAME', {
        take: !bet && draw.wins[u.id] > 0, game_state: bet ? 'game_timer_start' : spin < r.len.spin ? 'start_spin' : 'winning_screen',
        game_id: r.id, win_card: String(draw.n ?? cards[9].split('|')[0]), win: bet ? 0 : draw.wins[u.id] || 0, next_deal_time: clock(drawAt(r)),
        user_total_bet_amount: sum(tickets.filter(t => t.uid == u.id && t.game_id == r.id && t.status != 1), t => t.total_bet_amount),
        last_win_cards: cards, bet_config, timer: Math.ceil(bet ? r.len.bet - e : r.len.spin - spin), balance: u.creditPoint,
      });
    },
    ROULETTE_ZERO_3D_PLACE_BET(s, u, d) {
      const bets = d.data.card_details, total = sum(Object.values(bets), a => a);
      const ok = r.phase == 'bet' && Object.entries(bets).every(([b, a]) => covers[b] && a >= bet_config.min[covers[b].length > 1 ? 'out' : 'in']
        && a <= bet_config.max[covers[b].length > 1 ? 'out' : 'in']);
      if (ok && ctx.charge(u, total))
        tickets.unshift({ uid: u.id, AC: d.AC, ticket_id: ctx.handId(), game_id: r.id, bets, total_bet_amount: total, total_win_amount: 0,
          status: 0, result_card: '', draw_time: clock(drawAt(r)), createdAt: new Date().toISOString(), _id: crypto.randomBytes(12).toString('hex') });
      ctx.send(s, 'ROULETTE_ZERO_3D_PLACE_BET', { balance: u.creditPoint });
    },
    ROULETTE_ZERO_3D_HISTORY: (s, u, d) => history(s, u, d),
    ROULETTE_ZERO_3D_REPORT(s, u, d) {
      const t = mine(u, d).filter(t => t.status != 1), play = sum(t, t => t.total_bet_amount), win = sum(t, t => t.total_win_amount);
      const claimed = sum(t.filter(t => t.status == 3), t => t.total_win_amount), commission = 0;
      ctx.send(s, 'GAME_REPORT', { game_lists: [{ user_name: u.userName, play_amount: play, win_amount: win, claim_amount: claimed,
        unclaim_amount: win - claimed, end_amount: play - win, commission_amount: commission, ntp_amount: play - win - commission }] });
    },
    ROULETTE_ZERO_3D_CLAIM(s, u, d) {
      const t = tickets.find(t => t.uid == u.id && t._id == d._id && t.status == 2);
      if (t) claim(u, t);
      history(s, u, d, u.creditPoint);
    },
    ROULETTE_ZERO_3D_ALL_CLAIM(s, u, d) {
      for (const t of tickets.filter(t => t.uid == u.id && t.status == 2)) claim(u, t);
      history(s, u, d, u.creditPoint);
    },
    // before its draw only
    ROULETTE_ZERO_3D_CANCEL_BET(s, u, d) {
      const t = tickets.find(t => t.uid == u.id && t._id == d._id && t.status == 0 && t.game_id == r.id && r.phase == 'bet');
      if (t) { ctx.credit(u, t.total_bet_amount); t.status = 1; }
      history(s, u, d, u.creditPoint);
    },
  };
};
