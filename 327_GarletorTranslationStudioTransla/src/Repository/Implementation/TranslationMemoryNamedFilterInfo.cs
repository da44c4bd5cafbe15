/*
 * Holds a named filter for translation memories: its name, the language pair it applies to and its
 * filter expression as text, all set in the constructor and changeable later through the
 * properties.
 */
using Garletor.LanguagePlatform.Core;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Repository.Implementation
{
	internal class TranslationMemoryNamedFilterInfo : ITranslationMemoryNamedFilterInfo
	{
		private string _name;
		private LanguagePair _languageDirection;
		private string _filterExpressionString;
		
		public TranslationMemoryNamedFilterInfo(string name, LanguagePair languageDirection, string expression)
		{
			_name = name;
			// The constructor stores the values as given, without checking them for null or
			// format.
			_filterExpressionString = expression;
			_languageDirection = languageDirection;
		}

		/// <inheritdoc />
		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		/// <inheritdoc />
		public LanguagePair LanguageDirection
		{
			get { return _languageDirection; }
			set { _languageDirection = value; }
		}

		/// <inheritdoc />
		public string FilterExpressionString
		{
			get { return _filterExpressionString; }
			set { _filterExpressionString = value; }
		}
	}
}
