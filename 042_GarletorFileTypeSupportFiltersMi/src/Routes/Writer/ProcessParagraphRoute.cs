/*
 * Dispatches every file paragraph unit to at most one handler, chosen from an ordered list of
 * pairs that each hold a metadata key and an action.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Writer
{
    internal class ProcessParagraphRoute : IRoute<FileParagraphUnitFound>
    {
        /// <summary>
        /// Order matters because the first pair whose key appears in the paragraph's
        /// default-context metadata wins. For example, with [("A", a), ("B", b)] and metadata
        /// holding both keys, only a runs.
        /// </summary>
        private readonly IList<KeyValuePair<string, System.Action<IParagraphUnit>>> _processParagraphRoutes;

        public ProcessParagraphRoute(IList<KeyValuePair<string, System.Action<IParagraphUnit>>> processParagraphRoutes)
        {
            _processParagraphRoutes = processParagraphRoutes;
        }

        public bool CanHandle(FileParagraphUnitFound entity)
        {
            return true;
        }

        public void Handle(FileParagraphUnitFound paragraphUnitFound)
        {
            IParagraphUnit paragraph = paragraphUnitFound.ParagraphUnit;
            var defaultContext = paragraph.DefaultContext();
            var currentKeyValuePair =
                _processParagraphRoutes.FirstOrDefault(x => defaultContext.MetaDataContainsKey(x.Key));
            // When no key matches, FirstOrDefault yields the default pair, whose key and action
            // are both null. The paragraph is then left alone rather than invoking a null action.
            if (currentKeyValuePair.Equals(default(KeyValuePair<string, System.Action<IParagraphUnit>>)))
            {
                return;
            }
            
            currentKeyValuePair.Value(paragraph);
        }
    }
}
