// Stand-in of the game's server (not rebuilt): world and club chat with history, loudspeaker cost and send interval, and replay sharing, messages 5000-5202.
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;

namespace GameServer
{
    public partial class Server
    {
        public int WorldCost = 1, ClubChatCost = 0, WorldInterval = 10, ClubInterval = 5, ChatKeep = 100;
        /// <summary>Loudspeakers each account holds; a world line costs WorldCost of them.</summary>
        public readonly Dictionary<Account, int> Speakers = new Dictionary<Account, int>();
        readonly List<JsonData> worldChat = new List<JsonData>();
        readonly Dictionary<int, List<JsonData>> clubChat = new Dictionary<int, List<JsonData>>();
        readonly Dictionary<(Account, int), DateTime> lastLine = new Dictionary<(Account, int), DateTime>();
        readonly Dictionary<string, string> sharedVideos = new Dictionary<string, string>();

        public int SpeakersOf(Account a) => a != null && Speakers.TryGetValue(a, out int n) ? n : 0;

        static void ChatReply(Session s, int id, string error, JsonData info = null)
        {
            if (error != null) info = new JsonData { ["desc"] = error };
            if (info == null) { info = new JsonData(); info.SetJsonType(JsonType.Object); }
            s.Send(id, new JsonData { ["code"] = id, ["ret"] = error == null ? 1 : 0, ["info"] = info }.ToJson());
        }

        static JsonData Lines(List<JsonData> list, string num)
        {
            int.TryParse(num, out int n);
            var a = new JsonData();
            a.SetJsonType(JsonType.Array);
            foreach (var l in list.Skip(Math.Max(0, list.Count - Math.Max(n, 0)))) a.Add(l);
            return a;
        }

        /// <summary>Adds a line to a channel (club id, or 0 for the world) and tells the channel's other players.</summary>
        void Post(Account a, int club, string content)
        {
            var list = club == 0 ? worldChat : clubChat.TryGetValue(club, out var l) ? l : clubChat[club] = new List<JsonData>();
            list.Add(new JsonData { ["content"] = content, ["nickname"] = a.Nick, ["isVip"] = "0", ["createTime"] = DateTimeOffset.UtcNow.ToUnixTimeSeconds() });
            if (list.Count > ChatKeep) list.RemoveAt(0);
            int push = club == 0 ? 5052 : 5051;
            lock (Sessions)
                foreach (var o in Sessions.Where(o => o.Account != null && o.Account != a && (club == 0 || ClubOf(o.Account)?.Id == club)))
                    o.Send(push, new JsonData { ["code"] = push }.ToJson());
        }

        /// <summary>Why a player can't post to the channel now, or null.</summary>
        string ChatRefusal(Session s, int club, string content)
        {
            if (s.Account == null) return "会话不存在";
            if (content.Trim() == "") return "参数错误";
            if (club != 0 && ClubOf(s.Account)?.Id != club) return "公会频道发言失败";
            int interval = club == 0 ? WorldInterval : ClubInterval;
            // The client starts its cooldown when it sends; a second's slack covers the trip.
            if (lastLine.TryGetValue((s.Account, club == 0 ? 0 : 1), out var t) && (DateTime.Now - t).TotalSeconds < interval - 1) return "发言过于频繁";
            if (SpeakersOf(s.Account) < (club == 0 ? WorldCost : ClubChatCost)) return "货币不足";
            return null;
        }

        void Chat(Session s, int id, int club, string content)
        {
            string error = ChatRefusal(s, club, content);
            if (error == null)
            {
                Speakers[s.Account] = SpeakersOf(s.Account) - (club == 0 ? WorldCost : ClubChatCost);
                lastLine[(s.Account, club == 0 ? 0 : 1)] = DateTime.Now;
                Post(s.Account, club, content);
            }
            ChatReply(s, id, error);
        }

        partial void AddChat()
        {
            Handlers[5000] = (s, q) =>
            {
                ChatReply(s, 5000, null, new JsonData
                {
                    ["worldCost"] = WorldCost, ["guildCost"] = ClubChatCost, ["worldMinInterval"] = WorldInterval, ["guildMinInterval"] = ClubInterval
                });
                s.Send(5053, new JsonData { ["code"] = 5053, ["loudNum"] = SpeakersOf(s.Account) }.ToJson());
            };
            Handlers[5201] = (s, q) => ChatReply(s, 5201, null, Lines(worldChat, q.F("num")));
            Handlers[5101] = (s, q) =>
            {
                int.TryParse(q.F("guildid"), out int club);
                if (club == 0 || ClubOf(s.Account)?.Id != club) ChatReply(s, 5101, "公会ID错误");
                else ChatReply(s, 5101, null, Lines(clubChat.TryGetValue(club, out var l) ? l : new List<JsonData>(), q.F("num")));
            };
            Handlers[5202] = (s, q) => Chat(s, 5202, 0, q.F("content"));
            Handlers[5102] = (s, q) =>
            {
                int.TryParse(q.F("guildid"), out int club);
                if (club == 0) ChatReply(s, 5102, "公会频道发言失败");
                else Chat(s, 5102, club, q.F("content"));
            };
            Handlers[5001] = (s, q) =>
            {
                string code = q.F("videoCode"), md5 = Md5(code);
                var club = ClubOf(s.Account);
                string error = s.Account == null ? "会话不存在" : code == "" ? "参数错误" : sharedVideos.ContainsKey(md5) ? "该视频已分享过"
                    : q.F("isShareToGuild") == "1" && club == null ? "公会频道发言失败" : null;
                if (error == null)
                {
                    sharedVideos[md5] = code;
                    string line = "分享了视频《" + q.F("videoTitle") + "》 " + md5;
                    if (q.F("isShareToWorld") == "1") Post(s.Account, 0, line);
                    if (q.F("isShareToGuild") == "1") Post(s.Account, club.Id, line);
                }
                ChatReply(s, 5001, error);
            };
            Handlers[5002] = (s, q) =>
            {
                if (sharedVideos.TryGetValue(q.F("md5"), out var code)) ChatReply(s, 5002, null, new JsonData { ["videoCode"] = code });
                else ChatReply(s, 5002, "视频不存在");
            };
        }
    }
}
