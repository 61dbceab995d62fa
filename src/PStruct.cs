/// <summary>
/// One piece of the jewel board: its object name, jewel type and board position.
/// </summary>
public struct PStruct
{
    public string name;
    public int type;
    public string x;
    public string y;

    public PStruct(string name, int type, string x, string y)
    {
        this.name = name;
        this.type = type;
        this.x = x;
        this.y = y;
    }

    public PStruct(string x, string y) : this(null, 0, x, y)
    {
    }
}
