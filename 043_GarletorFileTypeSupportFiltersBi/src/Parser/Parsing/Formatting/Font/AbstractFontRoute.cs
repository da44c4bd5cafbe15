/*
 * Base route for a Font start tag: it creates an empty font, lets the subclass attach it to its
 * owner, and stores it in FontParsingContext so that later leaf tags are written into it.
 */
using Autofac;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Font;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Formatting.Font
{
	abstract class AbstractFontRoute : FilterRoute<MifEntity>
	{
		private readonly FontParsingContext _fontParsingContext;

		protected AbstractFontRoute(IComponentContext diContainer)
		{
			_fontParsingContext = diContainer.Resolve<FontParsingContext>();
		}

		/// <summary>
		/// Sealed, so every subclass reacts only to a start tag named exactly Font.
		/// </summary>
		protected sealed override bool CanHandle(MifEntity message)
		{
			return message.Type == EntityType.CollectionStartTag && message.Name == "Font";
		}

		protected override void Handle(MifEntity message)
		{
			var font = new MifObjectModel.Font.Font();
			AddToParent(font);
			_fontParsingContext.CurrentFont = font;
		}

		protected abstract void AddToParent(MifObjectModel.Font.Font font);
	}
}
