/*
 * Holds the XML-serialized description of an available update, including its downloaded flag and
 * product list. GetTotalFileSize combines the product sizes into one megabyte string.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Services.Updater
{
	[Serializable]
	[XmlRoot("UpdateInfo")]
	public class UpdateInfo
	{
		public UpdateInfo()
		{
			Products = new List<Product>();
		}

		[XmlElement("KBArticle")]
		public string KBArticle { get; set; }

		[XmlElement("IsDownloaded")]
		public bool IsDownloaded { get; set; }

		[XmlElement("Product")]
		public List<Product> Products { get; set; }

		/// <summary>
		/// Sums each product's GetSize result for "KB" and for "MB" separately, then converts the
		/// KB total at 1024 per MB. For example, 512 KB plus 2 MB gives 2.5 and then "2.5 MB", and
		/// an empty list gives "0.0 MB".
		/// </summary>
		public string GetTotalFileSize()
		{
			var sizeInKb = 0.0;
			var sizeInMb = 0.0;
			foreach (var product in Products)
			{
				sizeInKb += product.GetSize("KB");
				sizeInMb += product.GetSize("MB");
			}

			var totalMb = sizeInMb + sizeInKb/1024;

			return string.Format("{0} MB", Math.Round(totalMb, 1).ToString("F1"));
		}
	}
}
