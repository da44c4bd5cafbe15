/*
 * Runs Find Next through the find-and-replace provider. Enabled is true only when a provider was
 * supplied and it reports CanFindAgain. That value is refreshed at construction and on each
 * FindStarted event. Execute attaches a FindComplete handler only for the duration of the FindNext
 * call, so a completion message appears only when the provider raises FindComplete before FindNext
 * returns.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Common.RetargetableActions;

namespace Garletor.TranslationStudio.AlignmentEditor.Actions.ActionHandlers
{
	public class FindNextActionHandler: AbstractKeyedRetargetableActionHandler
	{
		private IFindAndReplaceProvider _provider;
		private IMessageService _messageService;
		public override string Key => "FindNext";

		public FindNextActionHandler(IFindAndReplaceProvider provider, IMessageService messageService)
		{
			_messageService = messageService;
			if(provider != null)
			{
				_provider = provider;
				_provider.FindStarted += FindAndReplaceProvider_FindStarted;
			}

			UpdateEnabled();
		}

		private void FindAndReplaceProvider_FindComplete(object sender, IFindCompleteEventArgs e)
		{
			_messageService.ShowInformation(e.MatchesFound
				? Common.StringResources.FindAndReplaceProvider_FindComplete_NoMoreMatchesFound
				: Common.StringResources.FindAndReplaceProvider_FindComplete_NoMatchesFound);
		}

		private void FindAndReplaceProvider_FindStarted(object sender, System.EventArgs e)
		{
			UpdateEnabled();
		}

		private void UpdateEnabled()
		{
			Enabled = _provider != null && _provider.CanFindAgain;
		}

		public override void Execute()
		{
			if(_provider != null)
			{
				// The handler is attached per call, so repeated Execute calls never leave more
				// than one subscription behind.
				_provider.FindComplete += FindAndReplaceProvider_FindComplete;
				_provider.FindNext();
				_provider.FindComplete -= FindAndReplaceProvider_FindComplete;
			}
		}

		public override void Dispose()
		{
			if(_provider != null)
				_provider.FindStarted -= FindAndReplaceProvider_FindStarted;

			// With _provider null, Execute does nothing after disposal.
			_provider = null;
			_messageService = null;
		}
	}
}
