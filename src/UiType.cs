/// <summary>
/// Drawing depths of the UI layers.
/// </summary>
public enum UiType
{
    AnnPanel = 100,
}
