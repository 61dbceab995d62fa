public class ScratchJ31
{
    [Xunit.Fact]
    public void Run()
    {
        var lines = new System.Collections.Generic.List<string>();
        UnityEngine.Engine.Log = (t, x) => { if (x.Contains("collider") || x.Length <= 3 || x.Contains("LZTB")) lines.Add(x); };
        try { new JewelTests().J31_BonusBallLandsOnTheServersPrizeThenClearsAndRestarts(); }
        finally { System.IO.File.WriteAllLines("/tmp/j31.log", lines); UnityEngine.Engine.Log = null; }
    }
}
