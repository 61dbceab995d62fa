/*
 * Holds game state that Lua scripts read and write. The instance fields (flags, a float array and
 * jewel GameObject references) belong to each copy of the struct. The static flags, strings and
 * string arrays are shared by the whole program. Because GameClass is a value type, code that
 * changes an instance field works on a copy and must store that copy back where it came from. The
 * Lua setters do this after every instance assignment.
 */
using UnityEngine;

namespace GlobalClass
{
    /// <summary>
    /// Assigning or boxing this struct copies every field. The GameObject and array fields copy
    /// only their references, so two copies still point at the same objects.
    /// </summary>
    public struct GameClass
    {
        /// <summary>
        /// In a default struct these instance flags start false. Lua changes them one field at a
        /// time through the instance setters.
        /// </summary>
        public bool isSlot;
        public bool isSaved;
        public bool isAutoPay;

        /// <summary>
        /// 101 是否启用自动播放
        /// </summary>
        public static bool bsfbIsAutoPlay = false;

        public bool isremoveBallanceObj;
        public bool isenterDragon;

        /// <summary>
        /// 立即退出游戏
        /// </summary>
        public static bool isquitAtOnce = false;



        /// <summary>
        /// 是否点击购买按钮
        /// </summary>
        public bool isMakeSure;

        /// <summary>
        /// 游戏启动触摸控制
        /// </summary>
        public bool isInput0;

        /// <summary>
        /// 帽子界面触摸控制
        /// </summary>
        public bool isInput1;

        /// <summary>
        /// 人物界面触摸控制
        /// </summary>
        public bool isInput2;
        /// <summary>
        /// 合成界面触摸控制
        /// </summary>
        public bool isInput3;
        /// <summary>
        /// 背包界面触摸控制
        /// </summary>
        public bool isInput4;

        /// <summary>
        /// 是否开启配置回调监听
        /// </summary>
        public bool isConfigListen;

        public bool isenoughfunds;

        public bool isShowTaskTipPanel;

        public bool isPlayVedio;
        /// <summary>
        /// This is null in a default struct. The Lua setter replaces the whole array rather than
        /// writing into its elements.
        /// </summary>
        public float[] f_brickBeforeVedio;
        /// <summary>
        /// This is static, so one value serves every copy. It starts as an empty string, while the
        /// static auto-properties below start null until something assigns them.
        /// </summary>
        public static string str_Game_DataBy102Value = "";
        public static string str_Game_DataBy102Key = "";


        public static string str_Game_VedioKey { get; set; }
        public static string str_Game_VedioID { get; set; }
        public static string str_Game_UpDataBy102 { set; get; }
        public static bool isShowPlay { set; get; }
        /// <summary>
        /// Each of these group arrays is null until it is assigned whole from Lua.
        /// </summary>
        public static string[] str_VedioInfo_Group { set; get; }
        public static string[] str_VedioID_Group { set; get; }
        public static string[] str_VedioNickName_Group { set; get; }
        public static string[] str_VedioTitle_Group { set; get; }
        public static string[] str_VedioPlayTimes_Group { set; get; }

        public static string str_PublicVedioDataBy102 { set; get; }
        public static bool isPlayPublicVedio { set; get; }
        public static string str_VedioComment { get; set; }
        public static string str_VedioReturn { get; set; }
        /// <summary>
        /// Lua sets this by converting a number to int, which drops any fractional part.
        /// </summary>
        public static int int_VIPVedioIndex { get; set; }

        #region 宝石掉落设置
        /// <summary>
        /// These per-instance jewel references are null until assigned. The names sort them into
        /// three groups by the digit after "jewel".
        /// </summary>
        public GameObject Go_jewel1_White;
        public GameObject Go_jewel1_Green;
        public GameObject Go_jewel1_Black;
        public GameObject Go_jewel1_Agate;
        public GameObject Go_jewel1_Amber;

        public GameObject Go_jewel2_emerald;
        public GameObject Go_jewel2_CatEye;
        public GameObject Go_jewel2_Amethyst;
        public GameObject Go_jewel2_Jade;
        public GameObject Go_jewel2_Pearl;

        public GameObject Go_jewel3_Ruby;
        public GameObject Go_jewel3_Green;
        public GameObject Go_jewel3_Topaz;
        public GameObject Go_jewel3_Sapphire;
        #endregion
    }
}
