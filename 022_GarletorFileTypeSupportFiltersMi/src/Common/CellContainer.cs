/*
 * Holds one spreadsheet cell's extracted markup, its paragraph formatting and a state that says
 * whether the content is translatable. The constructors chain: the default constructor sets the
 * translatable state, and the other two add the content and formatting on top. The two factory
 * methods instead return containers that carry only a skip state, so callers should check
 * IsTranslatable before relying on Container.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Formatting;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common
{
    internal class CellContainer
    {
        public IAbstractMarkupDataContainer Container { get; private set; }
        public CellParagraphFormatting ParagraphFormatting { get; private set; }
        public CellContentState CellContentState { get; private set; }

        public CellContainer()
        {
            CellContentState = CellContentState.Translatable;
        }

        /// <summary>
        /// Chains to the default constructor first, so the state is translatable. It then keeps the
        /// result of Clone rather than the passed instance.
        /// </summary>
        public CellContainer(IAbstractMarkupDataContainer container) : this()
        {
            Container = container.Clone();
        }

        public CellContainer(IAbstractMarkupDataContainer container, CellParagraphFormatting paragraphFormatting)
            : this(container)
        {
            ParagraphFormatting = paragraphFormatting;
        }

        public bool IsTranslatable()
        {
            return CellContentState == CellContentState.Translatable;
        }

        /// <summary>
        /// Only the state is set here; Container and ParagraphFormatting stay null.
        /// </summary>
        public static CellContainer CellLevelColorSkipped()
        {
            return new CellContainer
            {
                CellContentState = CellContentState.CellLevelColorSkipped
            };
        }

        public static CellContainer OverallRunColorsSkipped()
        {
            return new CellContainer
            {
                CellContentState = CellContentState.OverallRunColorsSkipped
            };
        }
    }
}
