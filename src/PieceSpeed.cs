// PieceSpeed: the timing of the 3_BSFB board (seconds, and the fall and spin speeds of a Piece).
public class PieceSpeed
{
    public static class Speed
    {
        public const float FallSpeed = 20f;           // 下落速度（单位/秒）
        public const float RotateSpeed = 90f;         // 旋转速度（度/秒）
        public const float FallTime0 = 0.05f;         // 补充宝石依次下落的间隔
        public const float FallTime1 = 0.05f;         // 开局宝石依次下落的间隔
        public const float StartNewGroup0 = 2.0f;     // 开局落满后开始消除（4x4, 5x5, 6x6）
        public const float StartNewGroup1 = 2.5f;
        public const float StartNewGroup2 = 3.0f;
        public const float StartShowRoundBallance0 = 2.0f;
        public const float StartShowRoundBallance1 = 2.5f;
        public const float StartShowRoundBallance2 = 3.0f;
        public const float NewGroup = 0.8f;           // 同一轮中下一组消除
        public const float DeleteAnimation = 0.5f;
        public const float DeleteDiggerAni = 0.5f;
        public const float ShowUpFall = 0.5f;         // 消除后补充下落
        public const float FallBallance = 0.6f;       // 须晚于ShowUpFall
        public const float DiggerFallBallance = 0.6f;
        public const float OnSplitEnd = 0.5f;
        public const float OnPayPress = 1.0f;         // 托管时下一局
    }
}
