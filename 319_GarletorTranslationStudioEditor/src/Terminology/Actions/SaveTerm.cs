using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Editor.Terminology.Events;

namespace Garletor.TranslationStudio.Editor.Terminology.Actions
{
	/// <summary>
	/// Saves the term being added or edited in the termbase viewer.
	/// </summary>
	internal class SaveTerm : AbstractAction
	{
		private readonly IEventAggregator _eventAggregator;

		public SaveTerm(IEventAggregator eventAggregator)
		{
			_eventAggregator = eventAggregator;
		}

		public override void Execute()
		{
			_eventAggregator.Publish(new TermbaseWindowSaveTermEvent());
		}
	}
}
