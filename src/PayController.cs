// Starts buying points or VIP from a shop: the globals are set by the caller, the pay panel does the rest.
public static class PayController
{
    public static void PayScore()
    {
        GlobalClass.GameClass.isBuyScore = true;
        PayChoicePanel.PayChoiceUI.PayChoicePanel.SetActive(true);
    }

    public static void PayVIP()
    {
        GlobalClass.GameClass.isBuyVip = true;
        PayChoicePanel.PayChoiceUI.PayChoicePanel.SetActive(true);
    }
}
