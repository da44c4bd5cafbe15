using System.Globalization;
using System.IO;
using Garletor.LanguagePlatform.Core.Resources;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>A language resource.</summary>
	public interface ILanguageResource
	{
		/// <summary>Gets whether this resource holds the default data.</summary>
		bool IsDefault { get;}

		/// <summary>Resets this resource to its default data.</summary>
		void ResetToDefault();

		/// <summary>Gets the resource type.</summary>
		LanguageResourceType Type { get;}

		/// <summary>Gets the culture of this resource.</summary>
		CultureInfo Culture { get;}

		/// <summary>Gets or sets the resource data.</summary>
		byte[] Data { get; set;}

		/// <summary>Reads the resource data.</summary>
		/// <returns>A stream holding the data.</returns>
		Stream ReadData();

		/// <summary>Writes the resource data.</summary>
		/// <param name="stream">The stream holding the new data.</param>
		void WriteData(Stream stream);
	}
}
