using System.Drawing;
using Garletor.Core.Globalization;
using Garletor.Desktop.Common;

namespace Garletor.MultiTerm.Desktop.Common
{
    /// <summary>
    /// The flag picture shown beside a language's name.
    /// </summary>
    public class FlagResources
    {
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
            get { return Languages.GetFlag(_language.CultureInfo.LCID); }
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
