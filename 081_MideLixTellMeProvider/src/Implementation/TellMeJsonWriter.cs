/*
 * Serializes items into the prefix-named JSON file, named with the writer's culture, in the shape
 * TellMeJsonReader reads. It creates the target directory first.
 */
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace MideLix.TellMeProvider.Implementation
{
    public class TellMeJsonWriter<T> : AbstractTellMeJsonService, IJsonWriter<T>
    {
        /// <summary>
        /// The second argument is stored as the culture that names the file.
        /// </summary>
        public TellMeJsonWriter(IFileService fileService, string currentUIControl) : base(fileService, currentUIControl)
        {
        }

        public void Write(string directoryPath, string filePrefix, IEnumerable<T> data)
        {
            // The directory must exist before CreateText, which does not create parent folders; it is
            // directoryPath under the assembly location, where GetFilePath puts the file.
            EnsureDirectoryExists(FileService.PathCombine(FileService.GetExecutingAssemblyLocation(), directoryPath));

            var filePath = GetFilePath(filePrefix, CurrentUICulture, directoryPath);

            using (TextWriter writer = FileService.CreateText(filePath))
            {
                // A default JsonSerializer writes the items with default settings.
                var serializer = new JsonSerializer();

                // The single-key wrapper yields {"Commands": [...]} for prefix Commands, which is
                // the shape the reader looks up under json[filePrefix].
                var jsonData = new Dictionary<string, IEnumerable<T>>{{ filePrefix, data }};

                serializer.Serialize(writer, jsonData);
            }
        }

        private void EnsureDirectoryExists(string directoryPath)
        {
            if (!FileService.DirectoryExists(directoryPath))
            {
                FileService.CreateDirectory(directoryPath);
            }
        }
    }
}
