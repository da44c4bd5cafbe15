/*
 * Keeps all of a memory's named filters, for every language direction, in one flat list. The
 * indexer reads them one direction at a time, and Add, Remove and the two Clear methods change the
 * list. Serialize writes the list as Filter elements inside whatever element the caller has open.
 * Deserialize reads them back from that element's direct children.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Garletor.LanguagePlatform.Core;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Repository.Implementation
{
	/// <summary>
	/// The named filters kept for one translation memory, by language direction. Each is written as a
	/// <c>Filter</c> element with its name, language direction ("en-US->de-DE") and expression.
	/// </summary>
	internal class TranslationMemoryNamedFilters : ITranslationMemoryNamedFilters
	{
		private const string FilterElement = "Filter";
		private const string NameAttribute = "name";
		private const string SourceLanguageAttribute = "sourceLanguage";
		private const string TargetLanguageAttribute = "targetLanguage";
		private const string ExpressionAttribute = "expression";

		private readonly List<ITranslationMemoryNamedFilterInfo> _filters = new List<ITranslationMemoryNamedFilterInfo>();

		/// <inheritdoc />
		public TranslationMemoryNamedFilterInfoCollection this[LanguagePair languageDirection]
		{
			// Each call copies out a new list, so filters added or removed later don't show in a
			// collection taken earlier.
			get { return new TranslationMemoryNamedFilterInfoCollection(_filters.Where(f => Equals(f.LanguageDirection, languageDirection)).ToList()); }
		}

		/// <inheritdoc />
		public ITranslationMemoryNamedFilterInfo Add(string name, LanguagePair language, string expression)
		{
			// Names aren't checked, so adding the same name twice for one direction keeps both
			// filters.
			var filter = new TranslationMemoryNamedFilterInfo(name, language, expression);
			_filters.Add(filter);
			return filter;
		}

		/// <inheritdoc />
		public bool Remove(ITranslationMemoryNamedFilterInfo toRemove)
		{
			return _filters.Remove(toRemove);
		}

		/// <inheritdoc />
		public void Clear()
		{
			_filters.Clear();
		}

		/// <inheritdoc />
		public void Clear(LanguagePair languageDirection)
		{
			_filters.RemoveAll(f => Equals(f.LanguageDirection, languageDirection));
		}

		/// <inheritdoc />
		public void Serialize(XmlWriter xmlWriter)
		{
			foreach (ITranslationMemoryNamedFilterInfo filter in _filters)
			{
				xmlWriter.WriteStartElement(FilterElement);
				// A null name or expression is written as an empty attribute, so it reads back as
				// an empty string, not as null.
				xmlWriter.WriteAttributeString(NameAttribute, filter.Name ?? string.Empty);
				xmlWriter.WriteAttributeString(SourceLanguageAttribute, filter.LanguageDirection.SourceCultureName);
				xmlWriter.WriteAttributeString(TargetLanguageAttribute, filter.LanguageDirection.TargetCultureName);
				xmlWriter.WriteAttributeString(ExpressionAttribute, filter.FilterExpressionString ?? string.Empty);
				xmlWriter.WriteEndElement();
			}
		}

		/// <inheritdoc />
		public void Deserialize(XmlElement xmlElement)
		{
			// Adds to the filters already held without clearing them first. Only direct Filter
			// children are read, and a missing attribute reads as an empty string.
			foreach (XmlElement filter in xmlElement.ChildNodes.OfType<XmlElement>().Where(e => e.Name == FilterElement))
			{
				Add(filter.GetAttribute(NameAttribute),
					new LanguagePair(filter.GetAttribute(SourceLanguageAttribute), filter.GetAttribute(TargetLanguageAttribute)),
					filter.GetAttribute(ExpressionAttribute));
			}
		}
	}
}
