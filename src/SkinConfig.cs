/// <summary>
/// The edition's skin, chosen by AndroidEvent; the dice game's and the bank's prefabs are loaded
/// from its folders.
/// </summary>
public class SkinConfig
{
    public enum SkinStyle
    {
        官网,
        手心,
        立讯,
        掌娱,
        lannetra,
    }

    private static SkinConfig instance;

    public SkinStyle skinStyle;

    public static SkinConfig getInstance()
    {
        return instance ?? (instance = new SkinConfig());
    }

    public void SetSkinStyle(SkinStyle style)
    {
        skinStyle = style;
    }

    public string GetDiceGameSkinPath()
    {
        return "DiceGame/" + skinStyle + "/";
    }

    public string GetBankSkinPath()
    {
        return "Bank/" + skinStyle + "/";
    }
}
