using System;
using System.IO;
using System.Xml.Serialization;

namespace Garletor.TranslationStudio.Terminology.Common
{
	/// <summary>
	/// Represents a reference to a termbase.
	/// </summary>
	public class TermbaseSettings
	{
		/// <summary>
		/// Every occurrence of this prefix is removed from the uri string, not only a leading one.
		/// </summary>
		private static readonly string TerminologyProviderUriScheme = "midetia.";
		/// <summary>
		/// The separator is three characters long, which is why GetTermbaseName skips idx + 3.
		/// </summary>
		public static readonly string TerminologyProviderPathSeparator = @"\%\";

		/// <summary>
		/// Gets or sets the path to the termbase.
		/// </summary>
		public string Path { get; set; }

		/// <summary>
		/// Gets or sets a value to indicate if the termbase is open or not.
		/// </summary>
		public bool IsOpen { get; set; }

		/// <summary>
		/// Gets or sets the source language to use when interacting with the termbase.
		/// </summary>
		public string SourceLanguage { get; set; }

		/// <summary>
		/// Gets or sets the target language to use when interacting with the termbase.
		/// </summary>
		public string TargetLanguage { get; set; }

		/// <summary>
		/// Gets or sets the filter to use when interacting with the termbase.
		/// </summary>
		public int Filter { get; set; }

		/// <summary>
		/// Gets or sets whether or not to high light filter terms.
		/// </summary>
		public bool FilterHighlight { get; set; }

		/// <summary>
		/// Gets or sets the input model
		/// </summary>
		public string InputModel { get; set; }

		/// <summary>
		/// Gets or sets the layout
		/// </summary>
		public int Layout { get; set; }

		/// <summary>
		/// True if this is a local termbase
		/// </summary>
		public bool Local { get; set; }

		/// <summary>
		/// True if the termbase is a custom termbase, otherwise false.
		/// </summary>
		public bool IsCustom { get; set; }

		/// <summary>
		/// Convert Termbase to an XML string.
		/// </summary>
		/// <returns>XML string</returns>
		public string ToXml()
		{
			XmlSerializer serializer = new XmlSerializer(GetType());
			using(StringWriter writer = new StringWriter())
			{
				serializer.Serialize(writer, this);
				return writer.ToString();
			}
		}

		/// <summary>
		/// Convert an XML string to a Termbase.
		/// </summary>
		/// <param name="xml">XML to deserialize</param>
		/// <returns>Termbase</returns>
		public static TermbaseSettings FromXml(string xml)
		{
			// Throws InvalidOperationException when the XML does not describe a TermbaseSettings.
			var xmlSerializer = new XmlSerializer(typeof(TermbaseSettings));
			using(StringReader stringReader = new StringReader(xml))
			{
				object obj = xmlSerializer.Deserialize(stringReader);
				return (TermbaseSettings)obj;
			}
		}

		/// <summary> Get the provider uri - i.e.
		/// To be passed to the term provider api - remove tp content from uri
		/// </summary>
		public static Uri GetProviderUnqualifiedUri( Uri uri )
		{
			// Example: prefix + "X" + separator + "Name" yields "X". What remains must form an
			// absolute uri, or new Uri throws UriFormatException.
			var id = uri.OriginalString.Replace( TerminologyProviderUriScheme, string.Empty ).Trim();
			var idx = id.LastIndexOf( TerminologyProviderPathSeparator, StringComparison.Ordinal );
			var providerRelativeUriString = idx >= 0 ? id.Substring( 0, idx ) : id;
			return new Uri( providerRelativeUriString );
		}

		/// <summary> Gets the termbase name from the Uri </summary>
		/// <param name="uri">Termbase uri</param>
		public static string GetTermbaseName( Uri uri )
		{
			var id = uri.OriginalString;
			// The last separator is used, so a name never contains it.
			var idx = id.LastIndexOf( TerminologyProviderPathSeparator, StringComparison.Ordinal );
			if ( idx < 0 )
			{
				return id;
			}
			// Example: "a\%\b" gives "b". Without a separator, the whole original string is
			// returned.
			return id.Substring( idx + 3, id.Length - idx - 3 );
		}

		/// <summary>
		/// Equality compares the full serialized XML, so every public property counts, including
		/// IsOpen and Filter. Each call serializes both objects.
		/// </summary>
		public override bool Equals( object obj )
		{
			if( !( obj is TermbaseSettings other ) )
			{
				return false;
			}

			// two termbases are the same if their xml serialization strings are the same
			var otherXml = other.ToXml();
			var xml = ToXml();

			return otherXml == xml;
		}
	}
}
