using Garletor.FileTypeSupport.Filters.Idml.Common;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.Common;
using Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers
{
    /// <summary>
    /// A CharacterStyleRange of a story: the formatting of the text, breaks and anchored items it holds.
    /// </summary>
    public class CCharStyleRange : AStyleRange
    {
        public CCharStyleRange(StringDeduplicator deduplicator) : base(deduplicator)
        {
        }

        protected override string AppliedStyleAttribute => IdmlConstants.ATTRIB_APPLIEDCHARACTERSTYLE;

        /// <summary>
        /// Whether the range applies nothing of its own: no character style and no local formatting.
        /// </summary>
        public bool IsPlain
        {
            get
            {
                foreach (var attribute in Attributes)
                {
                    if (attribute.Key == IdmlConstants.ATTRIB_APPLIEDCHARACTERSTYLE)
                    {
                        if (!FilterUtil.IsNoStyle(attribute.Value))
                        {
                            return false;
                        }
                    }
                    else if (attribute.Key != IdmlConstants.ATTRIB_APPLIEDLANGUAGE)
                    {
                        return false;
                    }
                }
                return PropertiesXml == null;
            }
        }

        /// <summary>
        /// The character style's name, else the local font style, else the tag name.
        /// </summary>
        public override string GetDisplayText()
        {
            if (!FilterUtil.IsNoStyle(AppliedStyle))
            {
                return StyleDisplayName;
            }
            return GetAttributeValue(IdmlConstants.ATTRIB_FONT_STYLE) ?? IdmlConstants.CHARSTYLERANGE_TAG;
        }

        public override string GetStartTagContent()
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, IdmlConstants.TAGWITHUNIQUEID_FORMAT, IdmlConstants.CHARSTYLERANGE_TAG, UniqueId);
        }

        public override string GetEndTagContent()
        {
            return IdmlConstants.CfEnd;
        }

        public override void Accept(IVisitor visitor)
        {
            visitor.VisitCharacterStyleRange(this);
        }
    }
}
