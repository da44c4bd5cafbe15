/*
 * Serializable auto-format options, currently only quote replacement.
 */
using System;

namespace Garletor.TranslationStudio.AutoCorrect.Configuration.Model
{
	[Serializable]
	public class AutoFormatSettings
	{
		public bool ReplaceQuotes { get; set; }
	}
}
