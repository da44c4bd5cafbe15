using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Framework.Core.Utilities.BilingualApi
{
    /// <summary>
    /// Keeps the paragraph units it is given, in their order, until its owner has worked on them all and hands them on.
    /// </summary>
    public class BufferedBilingualContentHandler : AbstractBilingualContentHandler
    {
        public List<IParagraphUnit> BufferedParagraphUnits { get; } = new List<IParagraphUnit>();

        public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            BufferedParagraphUnits.Add(paragraphUnit);
        }

        /// <summary>
        /// Hands the buffered paragraph units on to the handler given, in their order, and empties the buffer.
        /// </summary>
        public void FlushTo(IBilingualContentHandler handler)
        {
            foreach (var paragraphUnit in BufferedParagraphUnits)
            {
                handler?.ProcessParagraphUnit(paragraphUnit);
            }
            BufferedParagraphUnits.Clear();
        }
    }
}
