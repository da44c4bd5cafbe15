/*
 * Declares XML-serializable update data: an UpdateInfo root that holds Product entries whose file
 * sizes are text with a unit. A notification wrapper reports an update as available whenever it
 * holds an UpdateInfo. GetTotalFileSize adds the products' sizes into one megabyte string.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Serialization;

namespace Garletor.Desktop.Platform.Implementation.Services.Updater
{
    [Serializable]
    public class Product
    {
        [XmlElement("Name")]
        public string Name { get; set; }

        [XmlElement("CurrentVersion")]
        public string CurrentVersion { get; set; }

        [XmlElement("UpdateVersion")]
        public string UpdateVersion { get; set; }

        [XmlElement("FileSize")]
        public string FileSize { get; set; }

        /// <summary>
        /// Compares case-insensitively and returns the number only when FileSize contains the unit.
        /// For example, "1.5 mb" with "MB" gives 1.5, and "300 KB" with "MB" gives 0. A failed
        /// parse also yields 0.
        /// </summary>
        public double GetSize(string sizeUnit)
        {
            if (!FileSize.ToUpper().Contains(sizeUnit.ToUpper()))
            {
                return 0;
            }

            double size = 0;
            double.TryParse(FileSize.ToUpper().Replace(sizeUnit.ToUpper(), string.Empty).Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out size);
            return size;
        }
    }

    public class UpdateAvailabilityNotification
    {
        private readonly UpdateInfo _updateInfo;

        public UpdateAvailabilityNotification(UpdateInfo updateInfo)
        {
            _updateInfo = updateInfo;
        }

        /// <summary>
        /// Any non-null UpdateInfo counts as an available update, even one with no products.
        /// </summary>
        public bool IsUpdateAvailable => _updateInfo != null;

        public UpdateInfo UpdateInformation => _updateInfo;
    }

    [Serializable]
    [XmlRoot("UpdateInfo")]
    public class UpdateInfo
    {
        [XmlElement("KBArticle")]
        public string KBArticle { get; set; }

        [XmlElement("IsDownloaded")]
        public bool IsDownloaded { get; set; }

        [XmlElement("Product")]
        public List<Product> Products { get; set; }

        public UpdateInfo()
        {
            Products = new List<Product>();
        }

        public string GetTotalFileSize()
        {
            double totalKb = 0;
            double totalMb = 0;
            foreach (var product in Products)
            {
                totalKb += product.GetSize("KB");
                totalMb += product.GetSize("MB");
            }

            double total;

            // Converts KB at 1024 per MB. For example, 512 KB and 2 MB give 2 + 0.5 = 2.5, which
            // becomes "2.5 MB". Sizes in other units add nothing.
            total = totalMb + totalKb / 1024;
            return $"{Math.Round(total, 1).ToString("F1")} MB";
        }
    }
}
