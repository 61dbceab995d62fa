// Stand-in of the game's server and web service (not rebuilt): listeners, game socket framing, message dispatch.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using LitJson;

namespace GameServer
{
    public class Session
    {
        internal TcpClient Client;
        public Account Account;

        public void Send(int mainId, string body, int assistantId = 0)
        {
            var b = Encoding.UTF8.GetBytes(body);
            var p = new byte[20 + b.Length];
            int[] h = { b.Length, mainId, assistantId, 0, (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds() };
            for (int i = 0; i < 5; i++) BitConverter.GetBytes(h[i]).CopyTo(p, i * 4);
            b.CopyTo(p, 20);
            lock (this) try { Client.GetStream().Write(p, 0, p.Length); } catch (Exception) { }
        }
    }

    public static class Fields
    {
        public static string F(this Dictionary<string, string> d, string k) => d.TryGetValue(k, out var v) && v != null ? v : "";
    }

    public partial class Server
    {
        TcpListener tcp, http;
        public int TcpPort, HttpPort;
        public readonly List<Session> Sessions = new List<Session>();
        public readonly Dictionary<int, Action<Session, Dictionary<string, string>>> Handlers = new Dictionary<int, Action<Session, Dictionary<string, string>>>();
        public readonly List<(int Id, Dictionary<string, string> Fields)> Received = new List<(int, Dictionary<string, string>)>();

        public Server() { AddWeb(); AddLogin(); AddHall(); AddJewel(); AddArena(); AddFive(); AddDice(); AddBank(); AddClub(); AddChat(); AddPay(); }
        partial void AddHall(); partial void AddJewel(); partial void AddArena(); partial void AddFive(); partial void AddDice(); partial void AddBank(); partial void AddClub(); partial void AddChat(); partial void AddPay();

        public void Start()
        {
            tcp = Listen(Game, out TcpPort);
            http = Listen(Http, out HttpPort);
        }

        public void Stop()
        {
            tcp?.Stop(); http?.Stop();
            lock (Sessions) foreach (var s in Sessions) s.Client.Close();
        }

        TcpListener Listen(Action<TcpClient> serve, out int port)
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            port = ((IPEndPoint)l.LocalEndpoint).Port;
            Task.Run(async () =>
            {
                try
                {
                    while (true)
                    {
                        var c = await l.AcceptTcpClientAsync();
                        _ = Task.Factory.StartNew(() => { try { serve(c); } catch (Exception) { } finally { c.Close(); } }, TaskCreationOptions.LongRunning);
                    }
                }
                catch (Exception) { }
            });
            return l;
        }

        static bool ReadAll(NetworkStream n, byte[] b)
        {
            for (int o = 0, r; o < b.Length; o += r) if ((r = n.Read(b, o, b.Length - o)) <= 0) return false;
            return true;
        }

        void Game(TcpClient c)
        {
            var s = new Session { Client = c };
            lock (Sessions) Sessions.Add(s);
            var n = c.GetStream();
            var h = new byte[20];
            try
            {
                while (ReadAll(n, h))
                {
                    var body = new byte[BitConverter.ToInt32(h, 0)];
                    if (!ReadAll(n, body)) break;
                    int id = BitConverter.ToInt32(h, 4);
                    var f = new Dictionary<string, string>();
                    var text = Encoding.UTF8.GetString(body).Trim();
                    if (text.StartsWith("{"))
                    {
                        var j = JsonMapper.ToObject(text);
                        foreach (var k in j.Keys) f[k] = j[k] != null && (j[k].IsArray || j[k].IsObject) ? j[k].ToJson() : j[k]?.ToString();
                    }
                    lock (this)
                    {
                        Received.Add((id, f));
                        if (Handlers.TryGetValue(id, out var fn)) fn(s, f);
                    }
                }
            }
            finally { lock (Sessions) Sessions.Remove(s); }
        }
    }
}
