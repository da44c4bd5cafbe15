/*
 * Compares source and target strings, either by placeables alone or by text together with
 * placeables.
 */
namespace Garletor.TranslationStudio.Editor.TranslationEditor;

internal interface IStringPlaceablesComparer
{
		bool MatchPlaceablesOnly(string source, string target);

		bool MatchTextWithPlaceables(string source, string target);
}
