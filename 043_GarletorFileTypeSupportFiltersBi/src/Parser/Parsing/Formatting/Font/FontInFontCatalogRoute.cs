/*
 * Font start-tag route used inside a FontCatalog: each Font it sees is appended to the font
 * catalog, so a catalog with three Font entries yields three catalog items.
 */
using Autofac;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Formatting.Font
{
	internal class FontInFontCatalogRoute : AbstractFontRoute
	{
		private readonly MifObjectModelContext _mifObjectModelContext;

		public FontInFontCatalogRoute(IComponentContext diContainer) : base(diContainer)
		{
			_mifObjectModelContext = diContainer.Resolve<MifObjectModelContext>();
		}

		protected override void AddToParent(MifObjectModel.Font.Font font)
		{
			_mifObjectModelContext.FontCatalog.Add(font);
		}
	}
}
