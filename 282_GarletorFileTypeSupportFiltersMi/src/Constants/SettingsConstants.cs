namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Constants
{
    internal static class SettingsConstants
    {
        #region Theme constants

        /// <summary>
        /// Private building blocks; the public constants below are composed from these.
        /// </summary>
        private const string Dark1 = "dark1";
        private const string Dark2 = "dark2";
        private const string Light1 = "light1";
        private const string Light2 = "light2";
        private const string Bg1 = "bg1";
        private const string Bg2 = "bg2";
        private const string Accent1 = "accent1";
        private const string Accent2 = "accent2";
        private const string Accent3 = "accent3";
        private const string Accent4 = "accent4";
        private const string Accent5 = "accent5";
        private const string Accent6 = "accent6";
        private const string Hyperlink = "hyperlink";
        private const string FollowedHyperlink = "followedHyperlink";
        private const string T1 = "t1";
        private const string T2 = "t2";
        /// <summary>
        /// Prefix added to form attribute names on the color scheme mapping element.
        /// </summary>
        private const string WordPrefix = "w:";

        #endregion

        public const string SettingsEntityName = "w:settings";
        public const string ColorSchemeMappingEntityName = "w:clrSchemeMapping";

        /// <summary>
        /// Specifies dark1 as the color scheme color to use for any color displayed with the dark1 color scheme index specified on the color element.
        /// </summary>
        public const string Dark1ColorSchemeIndexValue = Dark1;

        /// <summary>
        /// Specifies light1 as the color scheme color to use for any color displayed with the light1 color scheme index specified on the color element.
        /// </summary>
        public const string Light1ColorSchemeIndexValue = Light1;

        /// <summary>
        /// Specifies dark2 as the color scheme color to use for any color displayed with the dark2 color scheme index specified on the color element.
        /// </summary>
        public const string Dark2ColorSchemeIndexValue = Dark2;

        /// <summary>
        /// Specifies light2 as the color scheme color to use for any color displayed with the light2 color scheme index specified on the color element.
        /// </summary>
        public const string Light2ColorSchemeIndexValue = Light2;

        /// <summary>
        /// Specifies accent1 as the color scheme color to use for any color displayed with the accent1 color scheme index specified on the color element.
        /// </summary>
        public const string Accent1ColorSchemeIndexValue = Accent1;

        /// <summary>
        /// Specifies accent2 as the color scheme color to use for any color displayed with the accent2 color scheme index specified on the color element.
        /// </summary>
        public const string Accent2ColorSchemeIndexValue = Accent2;

        /// <summary>
        /// Specifies accent3 as the color scheme color to use for any color displayed with the accent3 color scheme index specified on the color element.
        /// </summary>
        public const string Accent3ColorSchemeIndexValue = Accent3;

        /// <summary>
        /// Specifies accent4 as the color scheme color to use for any color displayed with the accent4 color scheme index specified on the color element.
        /// </summary>
        public const string Accent4ColorSchemeIndexValue = Accent4;

        /// <summary>
        /// Specifies accent5 as the color scheme color to use for any color displayed with the accent5 color scheme index specified on the color element.
        /// </summary>
        public const string Accent5ColorSchemeIndexValue = Accent5;

        /// <summary>
        /// Specifies accent6 as the color scheme color to use for any color displayed with the accent6 color scheme index specified on the color element.
        /// </summary>
        public const string Accent6ColorSchemeIndexValue = Accent6;

        /// <summary>
        /// Specifies hyperlink as the color scheme color to use for any color displayed with the hyperlink color scheme index specified on the color element.
        /// </summary>
        public const string HyperlinkColorSchemeIndexValue = Hyperlink;

        /// <summary>
        /// Specifies followedHyperlink as the color scheme color to use for any color displayed with the followedHyperlink color scheme index specified on the color element.
        /// </summary>
        public const string FollowedHyperlinkColorSchemeIndexValue = FollowedHyperlink;

        /// <summary>
        /// Attribute names combine the prefix with a scheme name, for example w: plus bg1 gives
        /// w:bg1.
        /// </summary>
        public const string Background1ColorAttributeName = WordPrefix + Bg1;
        public const string Text1ColorAttributeName = WordPrefix + T1;
        public const string Background2ColorAttributeName = WordPrefix + Bg2;
        public const string Text2ColorAttributeName = WordPrefix + T2;
        public const string Accent1ColorAttributeName = WordPrefix + Accent1;
        public const string Accent2ColorAttributeName = WordPrefix + Accent2;
        public const string Accent3ColorAttributeName = WordPrefix + Accent3;
        public const string Accent4ColorAttributeName = WordPrefix + Accent4;
        public const string Accent5ColorAttributeName = WordPrefix + Accent5;
        public const string Accent6ColorAttributeName = WordPrefix + Accent6;
        /// <summary>
        /// Like the others, the hyperlink attribute names carry the prefix.
        /// </summary>
        public const string HyperlinkColorAttributeName = WordPrefix + Hyperlink;
        public const string FollowedHyperlinkColorAttributeName = WordPrefix + FollowedHyperlink;
    }
}
