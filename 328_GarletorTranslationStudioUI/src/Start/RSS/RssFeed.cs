using System.Collections.Generic;
using System.Xml;

namespace Garletor.TranslationStudio.UI.Start.RSS
{
	/// <summary>
	/// An RSS feed read from a URL or a file: its channel's items, each with the values of its child
	/// elements (title, link, description, pubDate ...) under their lower-cased names.
	/// </summary>
	public class RssFeed
	{
		public List<RssItem> Items { get; } = new List<RssItem>();

		/// <summary>
		/// Reads the feed; the items of an earlier load are replaced. A feed that can't be read or
		/// isn't XML throws, so callers can try their fallback.
		/// </summary>
		public void Load(string url)
		{
			var document = new XmlDocument { XmlResolver = null };
			var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = new XmlUrlResolver() };
			using (var reader = XmlReader.Create(url, settings))
			{
				document.Load(reader);
			}

			Items.Clear();
			var itemNodes = document.SelectNodes("/rss/channel/item");
			if (itemNodes == null)
			{
				return;
			}

			foreach (XmlNode itemNode in itemNodes)
			{
				var item = new RssItem();
				foreach (XmlNode child in itemNode.ChildNodes)
				{
					if (child.NodeType == XmlNodeType.Element)
					{
						item.SetAttribute(child.Name, child.InnerText);
					}
				}
				Items.Add(item);
			}
		}
	}
}
