using System;

namespace Garletor.Platform.UI.DataListControl
{
    [Flags]
    public enum HeaderContextFlags
    {
        /// <summary>
        /// MouseDown | MouseOver gives 3. Test each bit separately, not by equality.
        /// </summary>
        None = 0,
        MouseDown = 1,
        MouseOver = 2
    }
}
