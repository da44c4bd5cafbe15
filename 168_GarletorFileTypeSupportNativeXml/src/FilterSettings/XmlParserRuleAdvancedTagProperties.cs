using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Native.Xml.FilterSettings
{
    /// <summary>
    /// Tag properties a rule gives the inline tags of the elements it selects.
    /// </summary>
    public class XmlParserRuleAdvancedTagProperties
    {
        public bool CanHide { get; set; }

        public bool IsSoftBreak { get; set; }

        public bool IsWordStop { get; set; }

        public SegmentationHint SegmentationHint { get; set; }

        public string TextEquivalent { get; set; }

        /// <summary>The least length of the tag's content, as the definition gives it.</summary>
        public string MinimumLength { get; set; }

        /// <summary>The greatest length of the tag's content, as the definition gives it.</summary>
        public string MaximumLength { get; set; }
    }
}
