/*
 * Holds the alternate entries as a BasicMap collection: child elements named alternate are parsed
 * through CreateNewElement into AlternateUrl and keyed by their lang value. The indexer, Add and
 * Clear wrap the base collection operations.
 */
using System.Configuration;

namespace Garletor.LanguageCloud.TerminologyProvider.Configs
{
	[ConfigurationCollection(typeof(AlternateUrl))]
	public class AlternateUrls : ConfigurationElementCollection
	{
		public AlternateUrl this[int index]
		{
			get { return BaseGet(index) as AlternateUrl; }
			// Replaces by position: any element already at the index is removed first so the new
			// one takes its slot.
			set
			{
				if (BaseGet(index) != null)
					BaseRemoveAt(index);
				BaseAdd(index, value);
			}
		}

		public void Add(AlternateUrl alternateUrl)
		{
			BaseAdd(alternateUrl);
		}
		public void Clear()
		{
			BaseClear();
		}

		protected override ConfigurationElement CreateNewElement()
		{
			return new AlternateUrl();
		}

		protected override object GetElementKey(ConfigurationElement element)
		{
			return ((AlternateUrl)element).Lang;
		}

		protected override string ElementName { get { return "alternate"; } }

		protected override bool IsElementName(string elementName)
		{
			return (!string.IsNullOrEmpty(elementName) && elementName == ElementName);
		}

		public override ConfigurationElementCollectionType CollectionType
		{
			get { return ConfigurationElementCollectionType.BasicMap; }
		}
	}
}
