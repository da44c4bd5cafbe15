using System.Linq;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Visio.Contexts.Parser
{
    /// <summary>
    /// The paragraph unit of shape text being built: the text, markers and placeholders of the shape are added to
    /// its source until the unit is output.
    /// </summary>
    internal class ParagraphUnitBuilderContext
    {
        public IParagraphUnit CurrentParagraphUnit { get; private set; }

        public void PrepareParagraphUnit(IParagraphUnit paragraphUnit)
        {
            CurrentParagraphUnit = paragraphUnit;
        }

        public void AddToCurrentContainer(IAbstractMarkupData markupData)
        {
            CurrentParagraphUnit.Source.Add(markupData);
        }

        /// <summary>
        /// True while nothing has been added to the unit's source.
        /// </summary>
        public bool IsCurrentParagraphUnitEmpty()
        {
            return !CurrentParagraphUnit.Source.Any();
        }
    }
}
