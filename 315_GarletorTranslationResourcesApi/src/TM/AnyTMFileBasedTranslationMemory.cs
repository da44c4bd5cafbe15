using System;

namespace Garletor.TranslationResourcesApi.TM
{
	/// <summary>
	/// A file-based translation memory opened through an AnyTM provider, named by a URI of the scheme "anytm.sdltm.file".
	/// </summary>
	public class AnyTMFileBasedTranslationMemory
	{
		private const string AnyTmFileBasedScheme = "anytm.sdltm.file";

		public static bool IsAnyTmFileBasedTranslationMemory(Uri uri)
		{
			return uri != null && uri.Scheme.Equals(AnyTmFileBasedScheme, StringComparison.OrdinalIgnoreCase);
		}
	}
}
