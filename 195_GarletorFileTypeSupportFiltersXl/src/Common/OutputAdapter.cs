using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure;

namespace Garletor.FileTypeSupport.Filters.Xliff.Common
{
    /// <summary>
    /// A plain XLIFF file is read where it is, and the writer's temporary file becomes the target.
    /// </summary>
    internal class OutputAdapter : IOutputAdapter
    {
        private readonly IFileService _fileService;

        public OutputAdapter(IFileService fileService)
        {
            _fileService = fileService;
        }

        public virtual string ExtractFile(string sourceXliff)
        {
            return sourceXliff;
        }

        public virtual void ReplaceFile(string sourceXliff, string targetXliff, string tempXliff)
        {
            _fileService.CopyFileOver(tempXliff, targetXliff);
            _fileService.DeleteFile(tempXliff);
        }
    }
}
