using System;

namespace Garletor.TranslationStudio.Api.Editor
{
	/// <summary>
	/// Represents the translation memory intellisense preference.
	/// </summary>
	public interface IIntellisensePreferenceTM : IIntellisensePreference
	{
		/// <summary>
		/// Gets or sets the path of the phrase mapping file.
		/// </summary>
		String PhraseMappingFilePath { get; set; }

		/// <summary>
		/// Gets or sets the maximum number of target phrases.
		/// </summary>
		int MaxTargetPhrases { get; set; }
	}

}
