/*
 * Request body that pairs a list of uploaded file streams with an array of project file metadata
 * entries.
 */
using System.Collections.Generic;

namespace GARLETOR.ApiClientSDK.GS.Models
{
    public class FileUploadBody
    {
        public List<MultipartRequestReaderFile> Files { get; set; }

        public ProjectFileInfo[] ProjectFileInfos { get; set; }
    }
}
