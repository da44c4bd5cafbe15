using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Illustrations
{
    /// <summary>
    /// Helper class to deliver reference to fonts found in various places of the Illustrations XML.
    /// </summary>
    internal class FontReference
    {
        /// <summary>
        /// Holds the entities the font details were read from, alongside the parsed font names and
        /// color.
        /// </summary>
        private readonly IEnumerable<Infrastructure.MarkupReader.Entity> _entities;
        public string LatinFont { get; set; }
        public string EastAsianFont { get; set; }
        public string ComplexScriptFont { get; set; }
        public string RgbColor { get; set; }
        
        /// <summary>
        /// Entities containing the font reference 
        /// </summary>
        public IEnumerable<Infrastructure.MarkupReader.Entity> Entities => _entities;

        public FontReference(IEnumerable<Infrastructure.MarkupReader.Entity> entities)
        {
            _entities = entities;
        }
    }
}
