/*
 * Turns one paragraph unit into a list of content pairs for the writer to process.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Writer
{
    internal interface IContentPairCollector
    {
        IList<ContentPair> Collect(IParagraphUnit paragraphUnit);
    }
}
