// Stand-in for the Ably realtime client (IO.Ably), which no package serves. Each channel is a
// websocket to wss://realtime.ably.io/channels/<channel>?key=<key>, answered by the local
// replacement server; every text frame received is one message whose Data is the frame's text.
// There is no reconnect; errors go to Console.Error.
using System;
using System.Collections.Generic;
using System.Security.Authentication;
using IO.Ably.Realtime;
using WebSocketSharp;

namespace IO.Ably
{
    /// <summary>
    /// In this stub a message carries only Data, while Ably's Message also has fields such as Name,
    /// Id and Timestamp.
    /// </summary>
    public class Message
    {
        public object Data { get; set; }
    }

    public class AblyRealtime
    {
        public AblyRealtime(string key)
        {
            Channels = new RealtimeChannels(key);
        }

        public RealtimeChannels Channels { get; }

        public void Close() => Channels.Lukk();
    }
}

namespace IO.Ably.Realtime
{
    public interface IRealtimeChannel
    {
        void Subscribe(Action<Message> handler);
        void Unsubscribe(Action<Message> handler);
    }

    public class RealtimeChannels
    {
        readonly string key;
        readonly Dictionary<string, RealtimeChannel> kanaler = new Dictionary<string, RealtimeChannel>();

        internal RealtimeChannels(string key)
        {
            this.key = key;
        }

        public IRealtimeChannel Get(string name)
        {
            lock (kanaler)
            {
                if (!kanaler.TryGetValue(name, out RealtimeChannel kanal))
                    kanaler[name] = kanal = new RealtimeChannel(name, key);
                return kanal;
            }
        }

        internal void Lukk()
        {
            lock (kanaler)
                foreach (RealtimeChannel kanal in kanaler.Values)
                    kanal.Lukk();
        }
    }

    internal class RealtimeChannel : IRealtimeChannel
    {
        readonly WebSocket ws;
        readonly List<Action<Message>> abonnenter = new List<Action<Message>>();

        internal RealtimeChannel(string name, string key)
        {
            ws = new WebSocket("wss://realtime.ably.io/channels/" + Uri.EscapeDataString(name) + "?key=" + Uri.EscapeDataString(key));
            ws.SslConfiguration.EnabledSslProtocols = SslProtocols.Tls12;
            ws.OnMessage += (s, e) =>
            {
                if (!e.IsText) return;
                Action<Message>[] mottakere;
                lock (abonnenter) mottakere = abonnenter.ToArray();
                foreach (Action<Message> mottaker in mottakere)
                    mottaker(new Message { Data = e.Data });
            };
            ws.Log.Output = (data, fil) => Console.Error.WriteLine("Ably " + name + ": " + data.Message);
            // In this stub the socket opens as soon as Get first creates the channel, whereas
            // Ably's client attaches a channel when Subscribe is first called on it.
            ws.ConnectAsync();
        }

        public void Subscribe(Action<Message> handler)
        {
            lock (abonnenter) abonnenter.Add(handler);
        }

        public void Unsubscribe(Action<Message> handler)
        {
            lock (abonnenter) abonnenter.Remove(handler);
        }

        internal void Lukk() => ws.Close();
    }
}
