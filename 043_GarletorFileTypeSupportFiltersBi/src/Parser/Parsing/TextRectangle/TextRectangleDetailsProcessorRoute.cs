/*
 * Fills in the text rectangle in progress from leaf tags inside a TextRect. It reads the
 * next-rectangle ID, its own ID and the shape rectangle, which is converted to top and left
 * offsets in document units. Because the rectangle was attached to its parent at the start tag,
 * these writes update the object already in the page or frame.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.TextRectangle
{
    internal class TextRectangleDetailsProcessorRoute : FilterRoute<MifEntity>
    {
        private readonly TextRectangleCreationContext _textRectangleContext;
        private readonly MifObjectModelContext _mifObjectModelContext;

        public TextRectangleDetailsProcessorRoute(TextRectangleCreationContext textRectangleContext, MifObjectModelContext mifObjectModelContext)
        {
            _textRectangleContext = textRectangleContext;
            _mifObjectModelContext = mifObjectModelContext;
        }

        /// <summary>
        /// This accepts every leaf tag, so unrecognised leaf tags inside a TextRect are consumed
        /// here and dropped silently by the switch.
        /// </summary>
        protected override bool CanHandle(MifEntity message)
        {
            return message.Type == EntityType.LeafTag;
        }

        protected override void Handle(MifEntity message)
        {
            // Values are stored as given, with no validation. A repeated tag simply overwrites the
            // earlier value.
            switch (message.Name)
            {
                case "TRNext":
                    _textRectangleContext.TextRectangleInProgress.NextRectId = message.Value;
                    break;
                case "ID":
                    _textRectangleContext.TextRectangleInProgress.Id = message.Value;
                    break;
                case "ShapeRect":
                    // Only the top and left offsets are derived here, using the units recorded in
                    // MifObjectModelContext.
                    _textRectangleContext.TextRectangleInProgress.SetTopAndLeftOffset(message.Value, _mifObjectModelContext.Units);
                    break;
            }
        }
    }
}
