/*
 * Supports navigating to termbases. It exposes and validates the default termbase, picks the
 * termbase to open, and gives the source and target cultures. It also builds string parameter maps
 * from a term id, a language pair or a term entry, turns a termbase and its parameters into a URL,
 * and opens the translation toolkit.
 */
using Garletor.LanguageCloud.TerminologyProvider.Model;
using System.Collections.Generic;
using System.Globalization;

namespace Garletor.LanguageCloud.TerminologyProvider.Ui.Terms;

public interface ITermbaseNavigationService
{
	ProjectTermbase DefaultTermbase { get; }

	Dictionary<string, string> BuildParameters(string termId = null);

	Dictionary<string, string> BuildParameters(string source, string target);

	Dictionary<string, string> BuildParameters(string source, string target, TermEntry termEntry);

	CultureInfo GetSourceLanguage();

	CultureInfo GetTargetLanguage();

	ProjectTermbase GetTermbaseForNavigation();

	string GetTermbaseUrl(ProjectTermbase termbase, Dictionary<string, string> parameters);

	bool IsValidDefaultTermbase();

	void OpenTranslationToolkit(ProjectTermbase termbase);
}
