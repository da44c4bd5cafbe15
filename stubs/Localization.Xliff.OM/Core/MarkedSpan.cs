// Stand-in for Localization.Xliff.OM.Core.MarkedSpan (XLIFF 2.0 object model): a marked span of content, <mrk>...</mrk>.
using System.Collections.Generic;
using Localization.Xliff.OM.Modules.FormatStyle;
using Localization.Xliff.OM.Modules.SizeRestriction;

namespace Localization.Xliff.OM.Core
{
	public class MarkedSpan : ResourceStringContent, IIdentifiable, IFormatStyleAttributes, ISizeRestrictionAttributes, IResourceStringContentContainer
	{
		private readonly Inherited<bool> _translate = new Inherited<bool>(true);

		public MarkedSpan()
		{
		}

		public MarkedSpan(string id)
		{
			Id = id;
		}

		public string Id { get; set; }

		/// <summary>
		/// Whether the content is to be translated; when not set on the element, that of the enclosing unit or span.
		/// </summary>
		public bool Translate
		{
			get => _translate.Value;
			set => _translate.Own = value;
		}

		/// <summary>
		/// The kind of span ("generic", "comment", "term" or a custom one); null when the element gives none.
		/// </summary>
		public string Type { get; set; }

		/// <summary>
		/// A reference, such as "#n=1" for a note commenting the span.
		/// </summary>
		public string Reference { get; set; }

		public string Value { get; set; }

		public FormatStyleValue? FormatStyle { get; set; }

		public IDictionary<string, string> SubFormatStyle { get; } = new Dictionary<string, string>();

		public string SizeRestriction { get; set; }

		public string StorageRestriction { get; set; }

		public string EquivalentStorage { get; set; }

		public string SizeInfo { get; set; }

		public string SizeInfoReference { get; set; }

		public bool SupportsEquivalentStorage => false;

		public bool SupportsSizeInfo => false;

		public bool SupportsSizeInfoReference => false;

		public bool SupportsSizeRestriction => true;

		public bool SupportsStorageRestriction => true;

		public IList<ResourceStringContent> Text { get; } = new List<ResourceStringContent>();

		internal Inherited<bool> TranslateValue => _translate;
	}
}
