using System.Drawing;
using Garletor.Core.Globalization;

namespace Garletor.MultiTerm.Desktop.Common
{
    /// <summary>
    /// The flag picture shown beside a language's name. The flag pictures are not part of this
    /// program, so every language shows the same blank placeholder of flag size.
    /// </summary>
    public class FlagResources
    {
        private static readonly Size FlagSize = new Size(16, 11);

        private readonly Language _language;

        public FlagResources(Language language)
        {
            _language = language;
        }

        public Language Language
        {
            get { return _language; }
        }

        public Image Image
        {
            get { return new Bitmap(FlagSize.Width, FlagSize.Height); }
        }

        /// <summary>
        /// How languages with flags are laid out in lists.
        /// </summary>
        public static class DisplayOptions
        {
            /// <summary>
            /// The width of a list column that shows a flag and a language name.
            /// </summary>
            public static int LanguageDataListColumnWidth
            {
                get { return DpiAwareUtil.AdjustWidthForCurrentDpi(150); }
            }
        }
    }
}
