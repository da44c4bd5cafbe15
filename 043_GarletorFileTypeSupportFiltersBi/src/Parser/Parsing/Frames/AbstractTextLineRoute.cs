/*
 * Builds a TextLine for each TextLine collection start tag, seeded with the last paragraph format
 * seen and the tag's location, and hands it to a subclass to attach to its parent. The new line
 * then becomes the current text line in the shared context, where other routes fill in its
 * contents.
 */
#region Using Directives
using Autofac;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.LineContents;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.TextLines;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
#endregion

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Frames
{
	internal abstract class AbstractTextLineRoute : FilterRoute<MifEntity>
	{
		private readonly TextLineParsingContext _textLineParsingContext;
		private readonly MifObjectModelParsingContext _mifObjectModelParsingContext;

		protected AbstractTextLineRoute(IComponentContext diContainer)
		{
			_textLineParsingContext = diContainer.Resolve<TextLineParsingContext>();
			_mifObjectModelParsingContext = diContainer.Resolve<MifObjectModelParsingContext>();
		}

		protected abstract void AddToParent(TextLine textLine);

		protected sealed override bool CanHandle(MifEntity message)
		{
			return message.Type == EntityType.CollectionStartTag && message.Name == "TextLine";
		}

		protected sealed override void Handle(MifEntity message)
		{
			// The line's first content item is a font built from the last seen formatting state,
			// so it comes before anything added while the TextLine collection is parsed.
			var pgfNumberDisplay = _mifObjectModelParsingContext.CreateFontFromLastSeenForTextLine();
			var textLine = new TextLine
			{
				LastSeenPgf = _mifObjectModelParsingContext.LastSeenPgf,
				StartLocation = message.Location,
				Contents =
				{
					pgfNumberDisplay
				}
			};
			// Attached before it becomes current, so a subclass that reads the text line context
			// here still sees the previous line.
			AddToParent(textLine);
			_textLineParsingContext.CurrentTextLine = textLine;
		}
	}
}
