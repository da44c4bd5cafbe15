/*
 * View model contract for the terms view. Callers set the Navigate and ChangeParameters callbacks,
 * and the methods add, edit or jump to terms, react to user changes, and open termbases.
 */
using Garletor.TranslationResourcesApi.TB;
using System;

namespace Garletor.LanguageCloud.TerminologyProvider.Ui.Terms;

public interface ITermsViewModel
{
	Action<string> Navigate { get; set; }

	Action<string> ChangeParameters { get; set; }

	void JumpToTerm(Entry entry);

	void AddTerm(string source, string target);

	void AddAndEditTerm(Entry entry, string source, string target);

	string GetAuthorizationUrl();

	void HandleUserChanged();

	void NavigateToDefaultTermbase();

	void OpenTranslationToolkit();
}
