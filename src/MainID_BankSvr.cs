// Message ids of the bank server.
public enum MainID_BankSvr
{
    EnterBank = 2001,
    Deposit = 2003,
    DrawMoney = 2004,
}

/// <summary>
/// Where a game scene opens the Lua bank panel from (Panel_Bank_Ctrl.Awake).
/// </summary>
public enum Panel_Bank__NotIn_Hall
{
    Panel_STONE = 2,
}
