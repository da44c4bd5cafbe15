/*
 * Holds parsed content under one Font until it is turned into a framework tag pair. ToTagPair asks
 * the font-mapping service for a tag pair matching Font and moves the gathered items into it. It
 * then drops text or background color from the start tag formatting when the matching flag is set.
 * The class keeps its own parent link so it can sit inside other containers, but visitors see
 * nothing of it or its children until it is converted.
 */
namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Parser
{
    using System;
    using System.Text;
    using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;
    using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Font;
    using Garletor.FileTypeSupport.Framework.Bilingual;
    using Garletor.FileTypeSupport.Framework.BilingualApi;
    using Garletor.FileTypeSupport.Framework.Formatting;
    using Garletor.FileTypeSupport.Framework.NativeApi;

    internal class ContainerWithFormatting : MarkupDataContainer, IAbstractMarkupData, ICloneable
    {
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly FontMappingService _fontMappingService;
        private readonly MifObjectModelContext _mifObjectModelContext;

        public Font Font { get; set; }

        /// <summary>
        /// When set, ToTagPair strips the text color from the resulting start tag's formatting.
        /// </summary>
        public bool IgnoreTextColorForFormattingGroup { get; set; }
        /// <summary>
        /// When set, ToTagPair strips the background color from the resulting start tag's
        /// formatting.
        /// </summary>
        public bool IgnoreBackgroundColorForFormattingGroup { get; set; }

        public ContainerWithFormatting(GarletorFrameworkService garletorFrameworkService, FontMappingService fontMappingService, MifObjectModelContext mifObjectModelContext)
        {
            _garletorFrameworkService = garletorFrameworkService;
            _fontMappingService = fontMappingService;
            _mifObjectModelContext = mifObjectModelContext;
        }

        public IAbstractMarkupData ToTagPair()
        {
            var result = _fontMappingService.GetTagPairForFont(Font, _garletorFrameworkService, _mifObjectModelContext);

            // The gathered content goes into the tag pair built for Font, so the tag pair wraps
            // exactly the text collected under this font.
            MoveAllItemsTo(result);

            if (IgnoreTextColorForFormattingGroup)
            {
                result.StartTagProperties.Formatting.Remove(TextColor.Name);
            }

            if (IgnoreBackgroundColorForFormattingGroup)
            {
                result.StartTagProperties.Formatting.Remove(BackgroundColor.Name);
            }

            return result;
        }

        /// <summary>
        /// The empty body means visitor-based processing sees neither this container nor its
        /// children, so it has to go through ToTagPair first.
        /// </summary>
        public void AcceptVisitor(IMarkupDataVisitor visitor)
        {
        }

        public void RemoveFromParent()
        {
            // Detaching does nothing when the container has no parent.
            if (Parent != null)
            {
                Parent.Remove(this);
            }
        }

        public IAbstractMarkupDataContainer Parent { get; set; }
        /// <summary>
        /// The value is -1 while the container is detached.
        /// </summary>
        public int IndexInParent => Parent?.IndexOf(this) ?? -1;
        /// <summary>
        /// This is always null, since the container is tied to no paragraph.
        /// </summary>
        public IParagraph ParentParagraph => null;

        public override string ToString()
        {
            var sb = new StringBuilder();
            
            // This is a debug view that shows each item's own string between the opening and
            // closing markers.
            sb.Append("[container-with-fmt]");
            foreach (var item in _Content)
            {
                sb.Append(item);
            }
            sb.Append("[/container-with-fmt]");

            return sb.ToString();
        }
    }
}
