/*
 * Persists objects as indented JSON files with Newtonsoft.Json and reads them back. Load never
 * throws: any read or parse failure is logged, the unreadable file is copied into a Bak folder
 * beside it, and null is returned.
 */
using Newtonsoft.Json;
using NLog;
using OpenAI.Provider.Interfaces;
using System;
using System.IO;

namespace OpenAI.Provider.Services
{
    public class FileStorageService : IFileStorageService
    {
        private readonly Logger _logger = LogManager.GetCurrentClassLogger();

        public bool Exists(string filePath)
        {
            return File.Exists(filePath);
        }

        public T Load<T>(string filePath) where T : class
        {
            try
            {
                var json = File.ReadAllText(filePath);
                return JsonConvert.DeserializeObject<T>(json);
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Failed to load data from {filePath}. Creating a copy of the file.", filePath);

                try
                {
                    var dirPath = Path.GetDirectoryName(filePath);
                    var bakPath = Path.Combine(dirPath, "Bak");
                    Directory.CreateDirectory(bakPath);

                    var fileName = Path.GetFileNameWithoutExtension(filePath);
                    var fileExtension = Path.GetExtension(filePath);
                    var timestamp = DateTime.Now.ToString("yyyyMMddHHmmss");
                    // The name is the base name plus a fixed .xml part and a yyyyMMddHHmmss stamp,
                    // so config.json becomes Bak/config.xml.<stamp>.bak. File.Copy throws if that
                    // name already exists within the same second.
                    var newFileName = $"{fileName}.xml.{timestamp}.bak";
                    var newFilePath = Path.Combine(bakPath, newFileName);

                    File.Copy(filePath, newFilePath);
                    _logger.Warn("A backup of the file was created at: {newFilePath}", newFilePath);
                }
                catch (Exception backupEx)
                {
                    _logger.Error(backupEx, "Failed to create a backup copy of the file.", filePath);
                }

                // Reached whether or not the backup succeeded; a backup failure is only logged.
                return null;
            }
        }

        public void Save<T>(string filePath, T data)
        {
            var json = JsonConvert.SerializeObject(data, Newtonsoft.Json.Formatting.Indented);
            // Unlike Load, errors here are not caught, and WriteAllText overwrites any existing
            // file.
            File.WriteAllText(filePath, json);
        }
    }
}
