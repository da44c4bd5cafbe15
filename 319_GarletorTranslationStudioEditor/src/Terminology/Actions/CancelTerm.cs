using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Editor.Terminology.Events;

namespace Garletor.TranslationStudio.Editor.Terminology.Actions
{
	/// <summary>
	/// Drops the term being added or edited in the termbase viewer.
	/// </summary>
	internal class CancelTerm : AbstractAction
	{
		private readonly IEventAggregator _eventAggregator;

		public CancelTerm(IEventAggregator eventAggregator)
		{
			_eventAggregator = eventAggregator;
		}

		public override void Execute()
		{
			_eventAggregator.Publish(new TermbaseWindowCancelTermEvent());
		}
	}
}
