using System.Xml.Serialization;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Services.Updater
{
    /// <summary>
    /// Serialization class.
    /// </summary>
    [System.Serializable]
    public class Product
    {
        /// <summary>
        /// Gets or sets the  product name.
        /// </summary>
        /// <value>The product name.</value>
        [XmlElement("Name")]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the current version.
        /// </summary>
        /// <value>The current version.</value>
        [XmlElement("CurrentVersion")]
        public string CurrentVersion { get; set; }

        /// <summary>
        /// Gets or sets the update version.
        /// </summary>
        /// <value>The update version.</value>
        [XmlElement("UpdateVersion")]
        public string UpdateVersion { get; set; }

        /// <summary>
        /// Gets or sets the size of the file.
        /// </summary>
        /// <value>The size of the file.</value>
        [XmlElement("FileSize")]
        public string FileSize { get; set; }

        /// <summary>
        /// Case-insensitive unit match. For example, FileSize "12.5 MB" with unit "mb" gives 12.5.
        /// Returns 0 if the unit is absent or the number does not parse.
        /// </summary>
        public double GetSize(string sizeUnit)
        {
            if (!FileSize.ToUpper().Contains(sizeUnit.ToUpper()))
            {
                return 0; // Fail, not unknown.	
            }

            double size;
            // The TryParse result is ignored, so an unparseable number leaves size at 0. Parsing
            // uses the current culture's number format.
            double.TryParse(FileSize.ToUpper().Replace(sizeUnit.ToUpper(), string.Empty).Trim(), out size);

            return size;
        }
    }
}
