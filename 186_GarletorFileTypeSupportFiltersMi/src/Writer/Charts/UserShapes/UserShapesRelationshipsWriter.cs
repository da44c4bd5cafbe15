/*
 * Writes one relationship file per user shapes path held in UserShapesWriterContext, using
 * IllustrationRelationshipWriterService. Execute doesn't check FoundUserShapesParagraphUnits, so
 * it covers every listed path whether or not text was found. An empty list writes nothing.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Archive;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Hyperlinks;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Charts.UserShapes
{
    internal class UserShapesRelationshipsWriter : IArchivePartWriter
    {
        private readonly UserShapesWriterContext _userShapesWriterContext;
        private readonly IllustrationRelationshipWriterService _relationshipWriterService;

        public UserShapesRelationshipsWriter(UserShapesWriterContext userShapesWriterContext, IllustrationRelationshipWriterService relationshipWriterService)
        {
            _relationshipWriterService = relationshipWriterService;
            _userShapesWriterContext = userShapesWriterContext;
        }

        public void Execute()
        {
            foreach (var userShapeFilePath in GetIllustrationFilesRelativePaths())
            {
                _relationshipWriterService.WriteTargetRelationshipFile(userShapeFilePath);
            }
        }

        /// <summary>
        /// Returns the context's own list rather than a copy, so the paths present when Execute
        /// runs are the ones used.
        /// </summary>
        private IEnumerable<string> GetIllustrationFilesRelativePaths()
        {
            return _userShapesWriterContext.UserShapeFileRelativePaths;
        }
    }
}
