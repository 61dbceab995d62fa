/*
 * Hold UI widget references for each screen of the login scene, one struct per panel, with no
 * behaviour of their own. Because they are structs, assigning one copies its fields, so a copy
 * taken before the fields are filled stays empty.
 */
using UnityEngine;

public class UIElement_LoginSence
{
  //匿名登录
    public struct UIAnonymous
    {
        public GameObject AnonymousTipsPanel;
        public GameObject Btn_AnonymousCancel;
        public GameObject Btn_AnonymousSure;

    }

    /// <summary>
    /// Name panel: old and shown name labels, a roll button, OK and two recommendation buttons.
    /// </summary>
    public struct UIGetName
    {
        public GameObject Panel;
        public UILabel Lb_oldName;
        public UILabel Lb_showName;
        public GameObject Btn_Roll;
        public GameObject Btn_Ok;
        public GameObject Btn_recommend1;
        public GameObject Btn_recommend2;
    }

    //登录
    public struct UILogin
    {
        public GameObject LoginPanel;
        public GameObject Btn_Login;
        public GameObject Btn_CloseLoginPanel;
        public GameObject Btn_Register;
        public UIToggle Toggle_Account;
        public UIInput Input_Account;
        public UIInput Input_Password;
    }

    //注册
    public struct UIRegister
    {
        public GameObject RegisterPanel;

        public bool newAcount;
        public GameObject Btn_RegisterComplete;
        public GameObject Btn_CloseRegister;
        public GameObject Btn_Reset;

        public UIInput       Input_Nickname;
        public UIInput Input_ConfirmPassword;

        public GameObject Btn_captcha;
        public UIInput Input_captcha;

        //保存账号
        public UIInput Input_Account;
        public string  strAccount;
        public UIInput Input_LoginPassword;
        public string  LoginPassword;

        public UIToggle Toggle_PrivacyPolicy;
        public GameObject Btn_PrivacyPolicy;

        public GameObject PrivacyPolicyPanel;
        public GameObject Btn_ClosePrivacyPolicy;
        public UILabel Label_PrivacyPolicy;


        public GameObject repeatWin;
        public UIInput Input_name;
        public GameObject Btn_renameOk;
        public GameObject Btn_CloseReName;
    }

    //手机号登录面板
    public struct UIPhoneLogin
    {
        public GameObject LoginPanel;
		public GameObject PolicyPanel;
		public GameObject AutoLoginTipPanel;

		public GameObject PhonePanel;
        public GameObject PolicyPanel_Phone;
        public UILabel Label_LoginTips_Phone;
		public UIToggle Toggle_SavePSW;
		public GameObject Btn_Login_Phone;
		public GameObject Btn_Policy_Phone;
		public GameObject Btn_GetCode;
		public GameObject Btn_Switch_Phone;
		public GameObject Btn_CodeFind_Phone;
		public GameObject Btn_Register_Phone;
		public GameObject Btn_Other_Phone;
		public UIInput Input_PhoneNum;
		public UIInput Input_RegCode;
        public UIPopupList Pop_CountryCode_Login;

		public GameObject RegisterPanel;
		public UIInput Input_PhoneNum_Register;
		public UIInput Input_RegCode_Register;
		public UIInput Input_PSW_Register;
		public UIInput Input_PSWSure_Register;
		public GameObject Btn_Close_Register;
		public GameObject Btn_Sure_Register;
		public GameObject Btn_GetCode_Register;

		public GameObject FindPanel;
		public UIInput Input_PhoneNum_CodeFind;
		public UIInput Input_RegCode_CodeFind;
		public UIInput Input_PSW_CodeFind;
		public UIInput Input_PSWSure_CodeFind;
		public GameObject Btn_Close_CodeFind;
		public GameObject Btn_Sure_CodeFind;
		public GameObject Btn_GetCode_CodeFind;
        public UIPopupList Pop_CountryCode_FindPanel;


		public GameObject AccountFindPanel;
		public UIInput Input_Account_AccountFind;
		public UIInput Input_PhoneNum_AccountFind;
		public UIInput Input_RegCode_AccountFind;
		public UIInput Input_PSW_AccountFind;
		public UIInput Input_PSWSure_AccountFind;
		public GameObject Btn_Close_AccountFind;
		public GameObject Btn_Sure_AccountFind;
		public GameObject Btn_GetCode_AccountFind;
        public UIPopupList Pop_CountryCode_AccountFind;

        /// <summary>
        /// 账号登录面板
        /// </summary>
		public GameObject AccountPanel;
        public GameObject PolicyPanel_Account;
		public GameObject Btn_Login_Account;
		public GameObject Btn_Policy_Account;
		public GameObject Btn_CodeFind_Account;
		public GameObject Btn_Switch_Account;
		public GameObject Btn_Other_Account;
		public UIInput Input_Account;
		public UIInput Input_Password;

        //隐私政策编务面板
        public GameObject Btn_Policy_Close;
        public UILabel Label_PrivacyPolicy;
        public UIToggle Toggle_PrivacyPolicy;

        public UIPopupList Pop_CountryCode;

        //客服
        public GameObject Btn_Custom;
        public UILabel Label_Custom;
    }

    //第三方登录面板
    public struct UIThirdLogin
    {
        public GameObject ThirdLoginPanel;
        public GameObject[] Btn_Click;
        public GameObject Btn_Custom;
        public UILabel Label_Custom;

    }
 
}
