/*
 * Represents hidden conditional text as a complex object. A reference to it is emitted as an hcnt
 * placeholder tag carrying its id. Its content gets a lazily built "Hidden Conditional Text"
 * context whose description names the same id.
 */
using System.Drawing;
using System.Globalization;
using Garletor.FileTypeSupport.Filters.Inx.Objects.Common;
using Garletor.FileTypeSupport.Filters.Inx.Parser;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Inx.Objects.Complex
{
    /// <summary>
    ///  Container for the text in the <code>&lt;Hctn&gt;</code> tag.
    /// </summary>
    public sealed class HiddenText : ComplexObject
    {
        #region Private members

        private IContextInfo contextInfo;
        /// <summary>
        /// -1 when built with the parameterless constructor.
        /// </summary>
        private readonly int hiddenTextId;

        #endregion

        #region Constructors

        internal HiddenText()
            : this(-1)
        {
        }

        internal HiddenText(int hiddenTextId)
        {
            this.hiddenTextId = hiddenTextId;
        }

        #endregion

        #region Public override members

        public override string TagContent
        {
            // Id 7 gives <hcnt id="7">. The invariant culture keeps the number free of locale
            // formatting.
            get { return string.Format(CultureInfo.InvariantCulture, "<{0} id=\"{1}\">", DisplayText, hiddenTextId); }
        }

        public override string DisplayText
        {
            get { return "hcnt"; }
        }

        public override bool IsReferencedBy(Reference reference)
        {
            return base.IsReferencedBy(reference);
        }

        public override void OutputReference(IInxParser parser, Reference reference)
        {
            // The reference's source content is attached to the placeholder created from
            // TagContent and DisplayText.
            IPlaceholderTagProperties ph = TagFactory.CreatePlaceholderTag(parser.PropertiesFactory, TagContent,
                DisplayText, reference.SourceContent);

            parser.Output.InlinePlaceholderTag(ph, false, false);
        }

        public override IContextInfo GetContextInfo(IPropertiesFactory propertiesFactory)
        {
            // Built once and cached; later calls return the same object, whatever factory they
            // pass.
            if (contextInfo == null)
            {
                contextInfo = propertiesFactory.CreateContextInfo("Hidden Conditional Text");
                contextInfo.DisplayName = "Hidden Conditional Text";
                contextInfo.DisplayCode = "HDN";
                contextInfo.DisplayColor = Color.Snow;
                contextInfo.Description = string.Format(CultureInfo.InvariantCulture,
                                                        "Content of the hidden text {0}", hiddenTextId);
            }

            return contextInfo;
        }

        #endregion
    }
}
