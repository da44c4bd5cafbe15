/*
 * Reads and writes a language resources template as an XML file. The path constructor first runs
 * the parameterless one for defaults, then parses the root attributes and each bundle element into
 * a LanguageResourceBundle. Parse failures caught as XmlException or ArgumentException come back
 * as InvalidDataException. SaveAs writes the same structure and records the path, and Save needs a
 * path from loading or from an earlier SaveAs. A bundle member that is null is left out when
 * writing, and a missing element reads back as null, so null and empty survive a round trip.
 */
using System;
using System.Globalization;
using System.Linq;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using Garletor.Core.Globalization;
using Garletor.Core.LanguageProcessing.Tokenization;
using Garletor.LanguagePlatform.Core.Segmentation;
using Garletor.LanguagePlatform.Core.Tokenization;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// A language resources template kept in a file of its own (an XML file): its name, description, recognizers, word
	/// count flags and its language resource bundles (each bundle's language and its own lists, an element an entry, and
	/// number separators, measurement units, currency formats and segmentation rules). A new template has no file until it is saved
	/// with <see cref="SaveAs"/>; it recognizes everything and sets no word count flags, as a new memory does.
	/// </summary>
	public class FileBasedLanguageResourcesTemplate : ILanguageResourcesTemplate
	{
		/// <summary>
		/// The reader and the writer share these names, so a file written by SaveAs reads back.
		/// Bundle section names come from nameof on the bundle's properties, and list element names
		/// come from LanguageResourceBundle.Lists.
		/// </summary>
		private const string TemplateElement = "LanguageResourcesTemplate";
		private const string BundleElement = "LanguageResourceBundle";
		private const string NameAttribute = "name";
		private const string DescriptionAttribute = "description";
		private const string RecognizersAttribute = "recognizers";
		private const string WordCountFlagsAttribute = "wordCountFlags";
		private const string LanguageAttribute = "language";
		private const string WordElement = "Word";
		private const string SeparatorsElement = "Separators";
		private const string UnitElement = "Unit";
		private const string CurrencyElement = "Currency";
		private const string RuleElement = "Rule";

		public FileBasedLanguageResourcesTemplate()
		{
			LanguageResourceBundles = new LanguageResourceBundleCollection();
			// WordCountFlags is left null here.
			Recognizers = BuiltinRecognizers.RecognizeAll;
		}

		/// <summary>
		/// Opens the template in the file; throws <see cref="InvalidDataException"/> when the file holds no template.
		/// </summary>
		public FileBasedLanguageResourcesTemplate(string filePath)
			: this()
		{
			XElement root;
			try
			{
				root = XDocument.Load(filePath).Root;
			}
			catch (XmlException ex)
			{
				// The parse error is kept as the inner exception.
				throw new InvalidDataException(NoTemplate(filePath), ex);
			}
			// Only the local name is compared, so a namespace on the root element is ignored.
			if (root == null || root.Name.LocalName != TemplateElement)
			{
				throw new InvalidDataException(NoTemplate(filePath));
			}
			try
			{
				Name = (string)root.Attribute(NameAttribute);
				Description = (string)root.Attribute(DescriptionAttribute);
				string recognizers = (string)root.Attribute(RecognizersAttribute);
				// A missing attribute keeps RecognizeAll from the parameterless constructor.
				// Enum.Parse reads back the text that ToString wrote in SaveAs, and an unknown
				// name throws ArgumentException, which is caught below.
				if (recognizers != null)
				{
					Recognizers = (BuiltinRecognizers)Enum.Parse(typeof(BuiltinRecognizers), recognizers);
				}
				string wordCountFlags = (string)root.Attribute(WordCountFlagsAttribute);
				// No attribute gives null, matching SaveAs, which writes the attribute only when
				// the flags have a value.
				WordCountFlags = wordCountFlags == null ? null : (WordCountFlags)Enum.Parse(typeof(WordCountFlags), wordCountFlags);
				foreach (XElement bundle in root.Elements(BundleElement))
				{
					var languageResourceBundle = new LanguageResourceBundle(new CultureCode((string)bundle.Attribute(LanguageAttribute)));
					foreach (var list in LanguageResourceBundle.Lists)
					{
						// A missing list element gives null through the ?. operator, while a
						// present but empty element gives an empty list.
						languageResourceBundle[list.Type] = bundle.Element(list.Name)?.Elements(WordElement).Select(word => word.Value).ToList();
					}
					// Casting a missing caseSensitive attribute to bool throws
					// ArgumentNullException, an ArgumentException, so it is reported as
					// InvalidDataException; a missing group or decimal attribute just gives null.
					languageResourceBundle.NumbersSeparators = bundle.Element(nameof(LanguageResourceBundle.NumbersSeparators))?.Elements(SeparatorsElement)
						.Select(separators => new SeparatorCombination((string)separators.Attribute("group"), (string)separators.Attribute("decimal"),
							(bool)separators.Attribute("caseSensitive"))).ToList();
					// The dictionary is keyed by label, so a duplicate label or a missing one (a
					// null key) throws, as does an unknown unit name.
					languageResourceBundle.MeasurementUnits = bundle.Element(nameof(LanguageResourceBundle.MeasurementUnits))?.Elements(UnitElement)
						.ToDictionary(unit => (string)unit.Attribute("label"), unit => new CustomUnitDefinition
						{
							Unit = (Unit)Enum.Parse(typeof(Unit), (string)unit.Attribute("unit")), CategoryName = (string)unit.Attribute("category")
						});
					// The positions attribute holds enum names separated by spaces, so
					// "PreSeparator Start" gives [PreSeparator, Start]. Each character of the
					// separators attribute is one separator, and a missing attribute gives an
					// empty list.
					languageResourceBundle.CurrencyFormats = bundle.Element(nameof(LanguageResourceBundle.CurrencyFormats))?.Elements(CurrencyElement)
						.Select(currency => new CurrencyFormat
						{
							Symbol = (string)currency.Attribute("symbol"), Category = (string)currency.Attribute("category"),
							CurrencySymbolPositions = ((string)currency.Attribute("positions") ?? string.Empty).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
								.Select(position => (CurrencySymbolPosition)Enum.Parse(typeof(CurrencySymbolPosition), position)).ToList(),
							Separators = ((string)currency.Attribute("separators") ?? string.Empty).ToList()
						}).ToList();
					XElement rules = bundle.Element(nameof(LanguageResourceBundle.SegmentationRules));
					// A rule without an enabled attribute counts as enabled.
					languageResourceBundle.SegmentationRules = rules == null ? null : new SegmentationRules
					{
						Rules = rules.Elements(RuleElement).Select(rule => new SegmentationRule
						{
							Description = (string)rule.Attribute("description"), IsEnabled = (bool?)rule.Attribute("enabled") ?? true,
							PrecedingPattern = (string)rule.Attribute("preceding"), FollowingPattern = (string)rule.Attribute("following")
						}).ToList()
					};
					LanguageResourceBundles.Add(languageResourceBundle);
				}
			}
			catch (ArgumentException ex)
			{
				// This covers bad enum names, duplicate or missing unit labels and missing
				// caseSensitive values met in the reading above.
				throw new InvalidDataException(NoTemplate(filePath), ex);
			}
			FilePath = filePath;
		}

		/// <summary>
		/// The template's file; null until a new template is saved.
		/// </summary>
		public string FilePath { get; private set; }

		public string Name { get; set; }

		public string Description { get; set; }

		public LanguageResourceBundleCollection LanguageResourceBundles { get; }

		public BuiltinRecognizers Recognizers { get; set; }

		public WordCountFlags? WordCountFlags { get; set; }

		/// <summary>
		/// Writes the template to its file.
		/// </summary>
		public void Save()
		{
			// A template built with the parameterless constructor has no path until SaveAs sets
			// one.
			if (FilePath == null)
			{
				throw new InvalidOperationException("The language resources template has no file yet; save it with SaveAs.");
			}
			SaveAs(FilePath);
		}

		/// <summary>
		/// Writes the template to the file, which becomes its file.
		/// </summary>
		public void SaveAs(string filePath)
		{
			// A null Name or Description is written as an empty string, so it reads back as "" and
			// not null.
			var root = new XElement(TemplateElement,
				new XAttribute(NameAttribute, Name ?? string.Empty),
				new XAttribute(DescriptionAttribute, Description ?? string.Empty),
				new XAttribute(RecognizersAttribute, Recognizers.ToString()));
			if (WordCountFlags.HasValue)
			{
				root.Add(new XAttribute(WordCountFlagsAttribute, WordCountFlags.Value.ToString()));
			}
			foreach (LanguageResourceBundle bundle in LanguageResourceBundles)
			{
				// A null member yields null content, which XElement skips, so that section is left
				// out and reads back as null.
				root.Add(new XElement(BundleElement, new XAttribute(LanguageAttribute, bundle.Language.Name),
					LanguageResourceBundle.Lists.Where(list => bundle[list.Type] != null)
						.Select(list => new XElement(list.Name, bundle[list.Type].Select(word => new XElement(WordElement, word)))),
					bundle.NumbersSeparators == null ? null : new XElement(nameof(LanguageResourceBundle.NumbersSeparators),
						bundle.NumbersSeparators.Select(separators => new XElement(SeparatorsElement, new XAttribute("group", separators.GroupSeparators ?? string.Empty),
							new XAttribute("decimal", separators.DecimalSeparators ?? string.Empty), new XAttribute("caseSensitive", separators.CaseSensitive)))),
					bundle.MeasurementUnits == null ? null : new XElement(nameof(LanguageResourceBundle.MeasurementUnits),
						bundle.MeasurementUnits.Select(unit => new XElement(UnitElement, new XAttribute("label", unit.Key),
							new XAttribute("unit", (unit.Value?.Unit ?? Unit.Custom).ToString()),
							unit.Value?.CategoryName == null ? null : new XAttribute("category", unit.Value.CategoryName)))),
					bundle.CurrencyFormats == null ? null : new XElement(nameof(LanguageResourceBundle.CurrencyFormats),
						bundle.CurrencyFormats.Select(currency => new XElement(CurrencyElement, new XAttribute("symbol", currency.Symbol ?? string.Empty),
							currency.Category == null ? null : new XAttribute("category", currency.Category),
							new XAttribute("positions", string.Join(" ", currency.CurrencySymbolPositions ?? Enumerable.Empty<CurrencySymbolPosition>())),
							new XAttribute("separators", new string(currency.Separators?.ToArray() ?? new char[0]))))),
					bundle.SegmentationRules == null ? null : new XElement(nameof(LanguageResourceBundle.SegmentationRules),
						bundle.SegmentationRules.Rules.Select(rule => new XElement(RuleElement, new XAttribute("description", rule.Description ?? string.Empty),
							new XAttribute("enabled", rule.IsEnabled), new XAttribute("preceding", rule.PrecedingPattern ?? string.Empty),
							new XAttribute("following", rule.FollowingPattern ?? string.Empty))))));
			}
			// FilePath changes only after the write succeeds, so a failed write leaves the earlier
			// path in place.
			new XDocument(root).Save(filePath);
			FilePath = filePath;
		}

		private static string NoTemplate(string filePath)
		{
			return string.Format(CultureInfo.InvariantCulture, "The file {0} holds no language resources template.", filePath);
		}
	}
}
