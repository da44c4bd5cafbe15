/*
 * Adds a parsed font to the contents of the paragraph line being built. It reads the shared
 * line-creation context, so that context's PrepareParaLine must have run before any font arrives.
 */
using Autofac;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Formatting.Font;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.LineContents;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.ParaLine
{
    internal class FontInParaLineRoute : AbstractFontRoute
    {
        private readonly ParaLineCreationContext _paraLineCreationContext;

        public FontInParaLineRoute(IComponentContext diContainer) : base(diContainer)
        {
            _paraLineCreationContext = diContainer.Resolve<ParaLineCreationContext>();
        }

        /// <summary>
        /// The font is appended after whatever the line already holds, so order in Contents follows
        /// the order in which fonts and other items are parsed.
        /// </summary>
        protected override void AddToParent(MifObjectModel.Font.Font font)
        {
            _paraLineCreationContext.ParaLineInProgress.Contents.Add(font);
        }
    }
}
