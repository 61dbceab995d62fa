/*
 * Buys from the hall through the pay panel, using a host that Play.InHall has already logged in.
 * The tests check the phone bridge calls the panel makes, the orders the server records, and
 * whether points or VIP are credited. Phone.Paid decides whether the phone reports a purchase as
 * paid.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Pay (J23): buying from the hall's shop and VIP panel through the pay panel, the web order and
/// the billing service.
/// </summary>
public class PayTests
{
    [Fact]
    public void J23_HallPurchasesAreRefusedUnpaidAndCreditedWhenPaid()
    {
        Host host = Play.InHall("payer", "Payer", out GameServer.Account a);
        try
        {
            // The first score pack's buy button, used again for the second purchase.
            const string pack = "Panel_PropShop/Props0/Grid/BuyScoreInfo(Clone)/Btn_BuyProps_Score";
            host.Do("click HallPanel/AddMoney", "wait 0.5", "click " + pack, "click PayChoicePanel/Btn_PayClick0");
            // Engine.PhoneCalls records each call to the phone. The first pay button calls the
            // plugin event 1001.
            Assert.True(host.Until(() => Engine.PhoneCalls.Any(c => c.Contains("executePulginsEvent(1001#")), 5));
            host.Wait(0.5f);
            // Single also checks that exactly one order was created.
            GameServer.Order order = host.Server.Orders.Single();
            Assert.Equal(("1", a), (order.ItemId, order.Account));
            Assert.False(order.Paid);
            // While the order is unpaid, the server never receives message 189.
            Assert.DoesNotContain(host.Server.Received, m => m.Id == 189);
            Assert.Contains("支付失败", Play.Log.ToString());

            // From here on the phone reports purchases as paid.
            Phone.Paid = true;
            host.Do("wait 30", "click " + pack, "click PayChoicePanel/Btn_PayClick0");
            // A loading panel is shown while the paid order is confirmed.
            Assert.Contains("label \"加载中...\"", host.Shown("LodingPanel(Clone)/Label_Tips"));
            Assert.True(host.Until(() => host.Shown("HallPanel/Label_Point").Contains("label \"70000\""), 5), host.Show());
            // Only the paid second order is settled; the earlier unpaid one stays open.
            Assert.True(host.Server.Orders[1].Settled && !host.Server.Orders[0].Settled);

            // The VIP month purchase records item 101 and adds the account to the server's VIP
            // list.
            host.Do("click VIPPanel/Btn_VIPMonth", "click PayChoicePanel/Btn_PayClick0");
            Assert.True(host.Until(() => host.Server.VipIds.Contains(a.Id), 5));
            Assert.Equal("101", host.Server.Orders[2].ItemId);
        }
        finally { host.Stop(); }
    }

    [Fact]
    public void J23_ThePayPanelShowsItsButtonsAndEachPaysTheSecondPackThroughItsOwnPlugIn()
    {
        Host host = Play.InHall("payer", "Payer", out GameServer.Account a);
        try
        {
            // The #2 suffix selects the second pack's buy button.
            host.Do("click HallPanel/AddMoney", "wait 0.5", "click BuyScoreInfo(Clone)/Btn_BuyProps_Score#2");
            // Counts the pay buttons' labels the same way: three labels give four pieces when
            // split.
            Assert.Equal(3, host.Shown("PayChoicePanel").Split("/PayLabel: label \"在线支付\"").Length - 1);
            for (int i = 0; i < 3; i++)
            {
                host.Do("click PayChoicePanel/Btn_PayClick" + i);
                // Button i calls plugin event 1001+i with PayType i+1. For example, i = 2 gives
                // event 1003 and PayType "3".
                Assert.True(host.Until(() => Engine.PhoneCalls.Any(c => c.Contains("executePulginsEvent(" + (1001 + i) + "#") && c.Contains("\"PayType\":\"" + (i + 1) + "\"")), 5));
            }
            host.Wait(0.5f);
            Assert.True(host.Server.Orders.Count == 3 && host.Server.Orders.All(o => o.ItemId == "2" && !o.Paid));
            // With no order paid, none of them credits points.
            Assert.Equal(10000, a.Points);
        }
        finally { host.Stop(); }
    }
}
