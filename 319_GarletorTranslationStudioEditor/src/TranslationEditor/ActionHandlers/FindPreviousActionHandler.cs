/*
 * Repeats the last search backward through the shared find-and-replace provider. Enabled mirrors
 * the provider's CanFindAgain, refreshed at construction and each time a find starts. A null
 * provider leaves the command disabled and Execute inert. Execute attaches a FindComplete handler
 * only for the duration of FindPrevious and shows the result through the message service.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Common;
using Garletor.TranslationStudio.Common.Editing;
using Garletor.TranslationStudio.Common.RetargetableActions;
using System;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.ActionHandlers
{
	public class FindPreviousActionHandler : AbstractKeyedRetargetableActionHandler
	{
		private IFindAndReplaceProvider _provider;
		private IMessageService _messageService;
		public override string Key => "FindPrevious";

		public FindPreviousActionHandler(IFindAndReplaceProvider provider, IMessageService messageService)
		{
			_messageService = messageService;
			if (provider != null)
			{
				_provider = provider;
				_provider.FindStarted += FindAndReplaceProvider_FindStarted;
			}

			UpdateEnabled();
		}
		
		/// <summary>
		/// A true MatchesFound means hits were found before, so the user is told there are no more
		/// matches; false reports that no match exists.
		/// </summary>
		private void FindAndReplaceProvider_FindComplete(object sender, IFindCompleteEventArgs e)
		{
			_messageService.ShowInformation(e.MatchesFound
				? StringResources.FindAndReplaceProvider_FindComplete_NoMoreMatchesFound
				: StringResources.FindAndReplaceProvider_FindComplete_NoMatchesFound);
		}

		private void FindAndReplaceProvider_FindStarted(object sender, EventArgs e)
		{
			UpdateEnabled();
		}
		
		private void UpdateEnabled()
		{
			Enabled = (_provider != null) && _provider.CanFindAgain;
		}

		public override void Execute()
		{
			if (_provider != null)
			{
				// The handler is attached only around FindPrevious, so completions of finds
				// started elsewhere on the provider are not reported here.
				_provider.FindComplete += FindAndReplaceProvider_FindComplete;
				_provider.FindPrevious();
				_provider.FindComplete -= FindAndReplaceProvider_FindComplete;
			}
		}

		/// <summary>
		/// Once the provider and message service are cleared, Execute skips its body.
		/// </summary>
		public override void Dispose()
		{
			if (_provider !=null)
			{
				_provider.FindStarted -= FindAndReplaceProvider_FindStarted;
			}
			_provider = null;
			_messageService = null;
		}
	}
}
