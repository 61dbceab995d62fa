namespace SocketClass
{
    /// <summary>
    /// A reply from the game server: its message ids and UTF-8 body.
    /// </summary>
    public struct MessageStruct
    {
        public int MainID;
        public int AssistantID;
        public byte[] Data;
    }
}
