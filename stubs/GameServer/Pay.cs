// Stand-in of the game's server and web service (not rebuilt): pay orders, the billing notice (from the billing stand-in only), settling paid orders (189), Apple receipts, statistics points and alerts.
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;

namespace GameServer
{
    public class Order
    {
        public string No, ItemId, Name;
        public Account Account;
        public decimal Money;
        public long Points;
        public bool Vip, Paid, Settled;
    }

    public partial class Server
    {
        /// <summary>Score packs (points for money) and VIP packs, by the PayID the client sends.</summary>
        public readonly Dictionary<string, (string Name, decimal Money, long Points, bool Vip, int Days)> Items = new Dictionary<string, (string, decimal, long, bool, int)>
        {
            ["1"] = ("60000点数", 6, 60000, false, 0), ["2"] = ("300000点数", 30, 300000, false, 0),
            ["100"] = ("周卡VIP", 10, 0, true, 7), ["101"] = ("月卡VIP", 30, 0, true, 30),
        };
        public readonly List<Order> Orders = new List<Order>();
        public readonly List<JsonData> Stats = new List<JsonData>();
        public readonly List<(string To, JsonData Body)> Alerts = new List<(string, JsonData)>();

        // A JSON body posted as is reaches Form as one key with no value.
        static JsonData Body(Dictionary<string, string> q) => JsonMapper.ToObject(q.Keys.FirstOrDefault(k => k.StartsWith("{")) ?? "{}");

        partial void AddPay()
        {
            WebMethods["SendPayAndroid"] = q =>
            {
                var a = Accounts.Find(x => x.Id.ToString() == q.F("UserID"));
                if (a == null || !Items.TryGetValue(q.F("PayID"), out var item))
                    return new JsonData { ["Code"] = "-1", ["Message"] = a == null ? "用户不存在" : "商品不存在" }.ToJson();
                var o = new Order { No = DateTime.Now.ToString("yyyyMMddHHmmss") + (Orders.Count + 1).ToString("D4"), ItemId = q.F("PayID"), Name = item.Name, Account = a, Money = item.Money, Points = item.Points, Vip = item.Vip };
                Orders.Add(o);
                return new JsonData { ["Code"] = "200", ["Value"] = new JsonData { ["OrderNo"] = o.No, ["ProID"] = o.ItemId, ["ProName"] = o.Name, ["UserId"] = a.Id.ToString(),
                    ["OrderMoney"] = o.Money.ToString(), ["PayType"] = q.F("PayType"), ["NotifyUrl"] = "http://pay.gameserver.example/PayNotify" } }.ToJson();
            };
            // An Apple receipt for a paid order: "0|..." settles it, "4|..." it was settled before.
            WebMethods["ApplePay"] = q =>
            {
                var o = Orders.Find(x => x.No == q.F("TradeNo") && q.F("Receipt") != "");
                if (o == null || !o.Paid) return "1|订单未支付";
                return Settle(o) ? "0|充值成功" : "4|订单已处理";
            };
            WebMethods["log"] = q => { Stats.Add(Body(q)); return "ok"; };
            WebMethods["email"] = q => { Alerts.Add(("email", Body(q))); return "ok"; };
            WebMethods["phone"] = q => { Alerts.Add(("phone", Body(q))); return "ok"; };
            // After a paid answer the client asks for its orders to be credited, then reads points (113) and VIP (158).
            Handlers[189] = (s, q) => { if (s.Account != null) foreach (var o in Orders.Where(x => x.Account == s.Account && x.Paid).ToList()) Settle(o); };
        }

        /// <summary>The billing service's notice that it took the money for an order. Only the billing stand-in (stubs/Phone)
        /// calls it: no web method or message marks an order paid.</summary>
        public bool PayNotify(string orderNo, string money)
        {
            lock (this)
            {
                var o = Orders.Find(x => x.No == orderNo);
                if (o == null || money != o.Money.ToString()) return false;
                o.Paid = true;
                return true;
            }
        }

        bool Settle(Order o)
        {
            if (o.Settled) return false;
            o.Settled = true;
            o.Account.Points += o.Points;
            if (o.Vip) VipIds.Add(o.Account.Id);
            return true;
        }
    }
}
