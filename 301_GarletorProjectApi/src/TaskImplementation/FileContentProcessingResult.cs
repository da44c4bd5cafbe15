/*
 * Mutable result flag stating whether a processed file should be uploaded, set at construction and
 * changeable afterwards.
 */
namespace Garletor.ProjectApi.TaskImplementation
{
    public class FileContentProcessingResult
    {
        private bool _uploadFile;

        public FileContentProcessingResult(bool uploadFile)
        {
            _uploadFile = uploadFile;
        }

        public bool UploadFile
        {
            get { return _uploadFile; }
            set { _uploadFile = value; }
        }
    }
}
