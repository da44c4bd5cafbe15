using System;
using Garletor.Core.Processing.Processors.Storage;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.Core.Processing.Processors.PerfectMatch
{
    /// <summary>
    /// Reads the paragraph units of the original (previous) bilingual document into a store, for the perfect matcher
    /// to match the new document against. Disposing it lets the store go.
    /// </summary>
    public class ParagraphUnitProcessor : AbstractBilingualContentProcessor, IDisposable
    {
        public ParagraphUnitStore ParagraphUnits { get; } = new ParagraphUnitStore();

        public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            ParagraphUnits.Add(paragraphUnit);
            base.ProcessParagraphUnit(paragraphUnit);
        }

        public void Dispose()
        {
            ParagraphUnits.Clear();
        }
    }
}
