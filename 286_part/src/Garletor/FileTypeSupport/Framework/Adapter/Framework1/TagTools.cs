namespace Garletor.FileTypeSupport.Framework.Adapter.Framework1
{
    /// <summary>
    /// The metadata values a tag's properties carry for the first framework's tag edges and tag handling.
    /// </summary>
    public static class TagTools
    {
        public const string RoundValue = "Round";

        public const string AngleValue = "Angle";

        public const string SplitValue = "Split";

        public const string InvalidValue = "Invalid";

        public const string AlwaysIncludeValue = "AlwaysInclude";
    }
}
