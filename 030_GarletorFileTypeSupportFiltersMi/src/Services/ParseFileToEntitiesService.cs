using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using System.IO;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services
{
    /// <summary>
    /// Service to parse a whole file to entities.
    /// </summary>
    internal class ParseFileToEntitiesService
    {
        private readonly IFileService _fileService;
        private readonly ParseStringToEntitiesService _parseStringToEntities;

        public ParseFileToEntitiesService(IFileService fileService, ParseStringToEntitiesService parseStringToEntities)
        {
            _fileService = fileService;
            _parseStringToEntities = parseStringToEntities;
        }

        /// <summary>
        /// Writes a list of entities to a file.
        /// </summary>
        /// <param name="entities">Entities to write to file.</param>
        /// <param name="path">Path to output file.</param>
        public virtual void Write(List<Entity> entities, string path)
        {
            // StreamWriter without an encoding writes UTF-8 and overwrites any existing file.
            using (var writer = new StreamWriter(path))
            {
                foreach (var entity in entities)
                {
                    // Each entity is written with its ToString result and nothing between
                    // entities, so the serialised form is expected to reproduce the markup.
                    writer.Write(entity.ToString());
                }
                
                writer.Close();
            }
        }

        /// <summary>
        /// Converts a file to a list of entities.
        /// </summary>
        /// <param name="path">Path to input file.</param>
        /// <returns>A list of entities from the input file./></returns>
        public virtual List<Entity> GetEntitiesFrom(string path)
        {
            using (var stream = _fileService.Open(path))
            {
                // The reader is built without an encoding, so it detects one from a byte-order
                // mark and otherwise falls back to UTF-8.
                var reader = new StreamReader(stream);
                // The whole file is read into one string before parsing, so memory use grows with
                // file size.
                var fileString = reader.ReadToEnd();
                reader.Close();

                return _parseStringToEntities.ParseStreamToEntities(fileString);
            }
        }
    }
}
