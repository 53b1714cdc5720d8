// Stand-in for the casino game server: the timed round loop (betting phase, then result phase) the game modules share.
module.exports = (ctx, name, hooks) => {
  const r = {
    name, len: ctx.settings.rounds[name], id: 0, results: [],
    elapsed: () => (Date.now() - r.start) * ctx.scale / 1000,
    betsOf: id => r.bets.get(id) || r.bets.set(id, []).get(id),
    push: v => { r.results.unshift(v); r.results.splice(100); },
    emit: (en, data) => ctx.emit(name, en, data),
    toUser: (id, en, data) => ctx.toUser(id, name, en, data),
  };
  (function start() {
    Object.assign(r, { id: r.id + 1, start: Date.now(), phase: 'bet', bets: new Map() });
    hooks.start?.(r);
    ctx.after(r.len.bet, () => {
      r.phase = 'result';
      hooks.result(r);
      ctx.after(r.len.result, start);
    });
  })();
  return r;
};
