using System;
using Garletor.LanguagePlatform.Core.Resources;

namespace Garletor.Core.Processing.Alignment.Common
{
	/// <summary>
	/// What an alignment of two documents needs: the language of the source (left) document and of the target (right)
	/// document, as culture names, how to align them, and the language resources (segmentation rules, abbreviations)
	/// the documents are split into sentences by; without resources the languages' built-in rules serve.
	/// </summary>
	public class AlignmentSettings
	{
		public AlignmentSettings(string sourceLanguage, string targetLanguage)
		{
			if (string.IsNullOrEmpty(sourceLanguage))
			{
				throw new ArgumentNullException(nameof(sourceLanguage));
			}
			if (string.IsNullOrEmpty(targetLanguage))
			{
				throw new ArgumentNullException(nameof(targetLanguage));
			}
			SourceLanguage = sourceLanguage;
			TargetLanguage = targetLanguage;
			AlignmentMode = AlignmentMode.AutomaticAlignment;
		}

		public string SourceLanguage { get; }

		public string TargetLanguage { get; }

		public AlignmentMode AlignmentMode { get; set; }

		public IResourceDataAccessor ResourceDataAccessor { get; set; }
	}
}
