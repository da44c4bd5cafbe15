/*
 * Holds the state kept while walking an equation. Per-run values are reset by ClearAfterEachRun
 * and per-expression values by ClearAfterEachMathExpr. Each recorded run range is mapped to the id
 * of the paragraph that received its text, so the text can be processed later.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context
{
    internal class EquationContext
    {
        public virtual bool IsInsideEquation { get; set; }

        public virtual IPlaceholderTag EquationPlaceholder { get; set; }

        public IParagraphUnit MathTextParagraph { get; set; }

        public IAbstractMarkupDataContainer CurrentContainer { get; set; }

        public List<Entity> RunProperties { get; private set; }

        public int RunStartsAt { get; set; }

        /// <summary>
        /// Keys are run ranges in the markup, and values are ids of MathTextParagraph units.
        /// </summary>
        public readonly Dictionary<LocationDetails, string> TranslatableTextDetails = new Dictionary<LocationDetails, string>();

        public EquationContext()
        {
            RunProperties = new List<Entity>();
        }

        public void ClearAfterEachRun()
        {
            MathTextParagraph = null;
            CurrentContainer = null;
            RunProperties.Clear();
            // This reset sets -1, while a new instance starts at the int default of 0.
            RunStartsAt = -1;
        }

        public void ClearAfterEachMathExpr()
        {
            EquationPlaceholder = null;
            IsInsideEquation = false;
            TranslatableTextDetails.Clear();
        }

        /// <summary>
        /// Records the range from RunStartsAt to the entity's position (for example 120 to 180)
        /// against the paragraph's id. MathTextParagraph must be set first, and Dictionary.Add
        /// throws if an equal key is already present.
        /// </summary>
        public void StoreParagarphUnitForLaterProcessing(Entity entity)
        {
            var locationDetails = new LocationDetails
                                      {
                                          StartsAt = RunStartsAt,
                                          EndsAt = entity.Position
                                      };
            TranslatableTextDetails.Add(locationDetails, MathTextParagraph.Id());
        }

        public void SetParagraphAsCurrentContainer()
        {
            // MathTextParagraph must be set before this call.
            CurrentContainer = MathTextParagraph.Source;
        }
    }
}
