using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Pay (J23): buying from the hall through the pay panel, the web order and the billing service.
/// </summary>
public class PayTests
{
    [Fact]
    public void J23_BuyVipIsRefusedUnpaidAndCreditedWhenPaid()
    {
        Host host = Play.InHall("payer", "Payer", out GameServer.Account a);
        try
        {
            host.Do("click VIPPanel/Btn_VIPMonth");
            Assert.True(host.Until(() => Engine.PhoneCalls.Any(c => c.Contains("executePulginsEvent(1001#")), 5));
            host.Wait(0.5f);
            GameServer.Order order = host.Server.Orders.Single();
            Assert.Equal(("101", a), (order.ItemId, order.Account));
            Assert.False(order.Paid || host.Server.VipIds.Contains(a.Id));
            Assert.DoesNotContain(host.Server.Received, m => m.Id == 189);

            Phone.Paid = true;
            host.Do("click VIPPanel/Btn_VIPMonth");
            Assert.True(host.Until(() => host.Server.Received.Any(m => m.Id == 158), 5));
            Assert.True(host.Server.Orders[1].Paid && host.Server.Orders[1].Settled && !host.Server.Orders[0].Settled);
            Assert.Contains(a.Id, host.Server.VipIds);
        }
        finally { host.Stop(); }
    }
}
