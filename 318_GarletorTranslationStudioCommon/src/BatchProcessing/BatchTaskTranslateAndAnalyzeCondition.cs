/*
 * Checks that every translation provider of a project is a server-based translation memory, which
 * the translate-and-analyze task needs, optionally showing an error when not. Providers come from
 * each language direction's effective cascade and are reduced to one per URI host before the
 * check.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.BatchProcessing
{
	public class BatchTaskTranslateAndAnalyzeCondition
	{
		private readonly IProject _project;
		private readonly IMessageService _messageService;

		public BatchTaskTranslateAndAnalyzeCondition(IProject project, IMessageService messageService)
		{
			_project = project;
			_messageService = messageService;
		}

		/// <summary>
		/// With showPrompt false the check is silent and only the returned value informs the
		/// caller.
		/// </summary>
		public bool IsAllowed(bool showPrompt)
		{
			var translationProviderItems = GetTranslationProviderItems();
			if (translationProviderItems.Count() == 0)
			{
				OnError(StringResources.TranslateAndAnalyzeSupportsServerTmOnly, showPrompt);
				return false;
			}

			if (!translationProviderItems.All(IsServerBasedTranslationMemory))
			{
				OnError(StringResources.TranslateAndAnalyzeNotSupportFileTm, showPrompt);
				return false;
			}

			return true;
		}

		private static bool IsServerBasedTranslationMemory(ITranslationProviderItem translationProviderItem)
		{
			return translationProviderItem.IsServerBasedTranslationMemory();
		}

		private IEnumerable<ITranslationProviderItem> GetTranslationProviderItems()
		{
			// Items sharing a host count once and only the first of them is checked; a direction
			// with no cascade entries adds nothing.
			return _project.LanguageDirections.SelectMany(GetTranslationProviderItems)
				.GroupBy(item => item.Uri.Host)
				.Select(group => group.First());
		}

		private IEnumerable<ITranslationProviderItem> GetTranslationProviderItems(ILanguageDirection languageDirection)
		{
			// A direction that overrides its parent uses its own cascade; otherwise the project
			// configuration's cascade applies.
			var cascadeItem = languageDirection.CascadeItem.OverrideParent ? languageDirection.CascadeItem : languageDirection.Configuration.CascadeItem;
			return cascadeItem.CascadeEntryItems.Select(cei => cei.MainTranslationProviderItem);
		}

		private void OnError(string message, bool showPrompt)
		{
			if (showPrompt)
			{
				_messageService.ShowError(message);
			}
		}
	}
}
