/*
 * Bank window that takes its UI asset path from the skin config when it is created, and opens the
 * deposit panel through Show or the withdraw panel through ShowOnly.
 */
using Client;
using Client.UIScript;


    public class Win_Bank : UIBaseWindow
    {
        public Win_Bank()
        {

        }

        public override void OnCreate(string winName)
        {
            base.OnCreate(winName);
            WinUIPath = SkinConfig.getInstance().GetBankSkinPath();
        }

        public void ShowDepositPanel()
        {
            GetUIPanel<Panel_BankDeposit>().Show();
        }

        public void ShowDrawMoneyPanel()
        {
            GetUIPanel<Panel_BankDrawMoney>().ShowOnly();
        }
    }
