using System;

namespace Client.UIScript
{
    /// <summary>
    /// Which window UIMgr is to open.
    /// </summary>
    public class Intent
    {
        public Type WindowType { get; private set; }

        public Intent(Type windowType)
        {
            WindowType = windowType;
        }
    }
}
