/*
 * Archive part writer that, when executed, rewrites the relationship file of each handout master
 * whose relative path was collected in the handout master writer context. Each path is passed in
 * turn to the illustration relationship writer service.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Archive;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Hyperlinks;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.HandoutMasters
{
    internal class HandoutMasterRelationshipWriter : IArchivePartWriter
    {
        private readonly HandoutMastersWriterContext _handoutMastersWriterContext;
        private readonly IllustrationRelationshipWriterService _relationshipWriterService;
       
        public HandoutMasterRelationshipWriter(HandoutMastersWriterContext handoutMastersWriterContext,
            IllustrationRelationshipWriterService relationshipWriterService)
        {
            _handoutMastersWriterContext = handoutMastersWriterContext;
            _relationshipWriterService = relationshipWriterService;
        }
        
        public void Execute()
        {
            // Paths are processed one at a time in the order the context yields them; an empty
            // collection writes nothing.
            foreach (var illustrationFileName in GetIllustrationFilesRelativePaths())
            {
                _relationshipWriterService.WriteTargetRelationshipFile(illustrationFileName);
            }
        }
        
        private IEnumerable<string> GetIllustrationFilesRelativePaths()
        {
            // The context's collection is returned as is, so Execute sees whatever paths were
            // recorded before it runs.
            return _handoutMastersWriterContext.RelativeHandoutMasterPaths;
        }
    }
}
