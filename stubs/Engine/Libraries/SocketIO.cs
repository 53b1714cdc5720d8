// Stands in for the SocketIO namespace of the Unity "SocketIO" asset (SocketIOComponent, SocketIOEvent), built on SocketIOClient 3.0.6.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

namespace SocketIO
{
    public class SocketIOEvent
    {
        public string name;
        public JSONObject data;
        public SocketIOEvent(string name, JSONObject data = null) { this.name = name; this.data = data; }
    }

    public class SocketIOComponent : MonoBehaviour
    {
        public string url = "http://127.0.0.1:3000";
        SocketIOClient.SocketIO socket;
        readonly ConcurrentQueue<SocketIOEvent> received = new ConcurrentQueue<SocketIOEvent>();
        readonly Dictionary<string, List<Action<SocketIOEvent>>> handlers = new Dictionary<string, List<Action<SocketIOEvent>>>();

        public bool IsConnected => socket != null && socket.Connected;

        // "open" on every (re)connection, "close" on a disconnection, "error"; every server event by its name.
        public void Connect()
        {
            if (socket != null) return;
            var u = new Uri(url);
            // Only the scheme, host and port of url are kept, with ws and wss taken as http and
            // https, whereas the asset opens its WebSocket at the whole url, path and query
            // included.
            var s = socket = new SocketIOClient.SocketIO(new UriBuilder(u.Scheme == "wss" || u.Scheme == "https" ? "https" : "http", u.Host, u.Port).Uri,
                new SocketIOClient.SocketIOOptions { EIO = 4, Reconnection = true });
            s.OnConnected += (_, _) => received.Enqueue(new SocketIOEvent("open"));
            s.OnDisconnected += (_, _) => received.Enqueue(new SocketIOEvent("close"));
            s.OnError += (_, _) => received.Enqueue(new SocketIOEvent("error"));
            s.OnAny((name, r) => received.Enqueue(new SocketIOEvent(name, new JSONObject(r.Count > 0 ? r.GetValue(0).GetRawText() : ""))));
            s.ConnectAsync();
        }

        public void Close()
        {
            var s = socket;
            socket = null;
            s?.DisconnectAsync().ContinueWith(_ => s.Dispose());
        }

        public void On(string ev, Action<SocketIOEvent> callback)
        {
            if (!handlers.TryGetValue(ev, out var list)) handlers[ev] = list = new List<Action<SocketIOEvent>>();
            list.Add(callback);
        }

        public void Emit(string ev, JSONObject data)
        {
            if (IsConnected) socket.EmitAsync(ev, JsonDocument.Parse(data.ToJson()).RootElement);
        }

        // Events arrive on worker threads and reach the handlers here, in the frame loop.
        void Update()
        {
            while (received.TryDequeue(out var e))
                if (handlers.TryGetValue(e.name, out var list))
                    foreach (var h in list.ToArray()) StandIn.World.Call(() => h(e));
        }

        void OnDestroy() => Close();
    }
}
