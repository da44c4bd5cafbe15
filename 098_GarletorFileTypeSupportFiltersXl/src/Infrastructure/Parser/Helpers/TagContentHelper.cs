/*
 * Copies stored tag contents into the start tags of a paragraph's tag pairs, matching each pair by
 * the integer in its "TagId" metadata.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.Parser.Helpers
{
    internal class TagContentHelper
    {
        public void UpdateTagContents(IParagraph paragraph, Dictionary<int, string> contents)
        {
            var tagPairs = paragraph
               .AllSubItems
               .OfType<ITagPair>();

            foreach (var tagPair in tagPairs)
            {
                // int.Parse throws when the metadata is missing or is not an integer. Pairs with
                // no matching key keep their existing content.
                var tagId = int.Parse(tagPair.StartTagProperties.GetMetaData("TagId"));
                if (!contents.TryGetValue(tagId, out string content))
                {
                    continue;
                }

               tagPair.StartTagProperties.TagContent = content;
            }
        }
    }
}
