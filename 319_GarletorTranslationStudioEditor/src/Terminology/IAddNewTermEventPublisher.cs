/*
 * Publishes add-new-term events for a source and target text, with a quick-add flag and a termbase
 * provider.
 */
using Garletor.ProjectApi.Translation.Api;

namespace Garletor.TranslationStudio.Editor.Terminology
{
	internal interface IAddNewTermEventPublisher
	{
		void PublishAddNewTermEvents(string sourceText, string targetText, bool quickAdd, ITermbaseProvider termbaseProvider);
	}
}
