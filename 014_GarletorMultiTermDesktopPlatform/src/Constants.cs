using System.Drawing;

namespace Garletor.MultiTerm.Desktop.Platform
{
    /// <summary>
    /// Values the platform's user interface shares.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// The background of a command bar item under the mouse.
        /// </summary>
        public static readonly Color DefaultBlueColor = Color.FromArgb(204, 232, 255);
    }
}
