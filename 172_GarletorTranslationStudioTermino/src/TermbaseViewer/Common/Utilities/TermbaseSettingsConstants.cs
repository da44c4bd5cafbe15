/*
 * Constant setting keys. TermbaseSettingsId holds a {0} format slot, so formatting it with 3 gives
 * "Termbase 3".
 */
namespace Garletor.TranslationStudio.Terminology.TermbaseViewer.Common.Utilities
{
	internal static class TermbaseSettingsConstants
	{
		public const string TermbaseSettingsId = "Termbase {0}";

		public const string ActiveTermbaseGroupId = "Active Termbase";

		public const string TermbaseXml = @"TermbaseXml";
	}
}
