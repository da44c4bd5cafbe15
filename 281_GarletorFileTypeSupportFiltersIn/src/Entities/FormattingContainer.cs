namespace Garletor.FileTypeSupport.Filters.Inx.Entities
{
    using System;

    using Framework.Formatting;

    /// <summary>
    /// Holds the formatting state of one text run: the tag it came from, its metadata, its
    /// formatting group, its character style and its condition.
    /// </summary>
    public class FormattingContainer
    {
        /// <summary>
        /// FullTag is fixed at construction and can only be set privately afterwards. Clone passes
        /// it through the constructor.
        /// </summary>
        public FormattingContainer(string fullTag)
        {
            FullTag = fullTag;
        }

        public string FullTag { get; private set; }

        public string MetaData { get; set; }

        public IFormattingGroup Formatting { get; set; }

        public bool IsOriginalFormatting { get; set; }

        public string CharStyleName { get; set; }

        /// <summary>
        /// An item can be conditional or non-conditional, according to the processing instruction
        /// found in the INX file for that paragraph. Sometimes these conditional parameters are missing
        /// (like in the case of a layer).
        /// </summary>
        public string AppliedCondition { get; set; }

        /// <summary>
        /// Makes a copy with a deep-cloned formatting group, so changes to the copy's formatting
        /// leave the source unchanged. Formatting must be non-null and implement ICloneable;
        /// otherwise the cast or the call throws.
        /// </summary>
        public FormattingContainer Clone()
        {
            return new FormattingContainer(FullTag) {MetaData = MetaData, CharStyleName = CharStyleName, Formatting = (IFormattingGroup)Formatting.Clone(), AppliedCondition = AppliedCondition};
        }
    }
}
