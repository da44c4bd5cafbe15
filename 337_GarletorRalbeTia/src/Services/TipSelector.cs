/*
 * Handles navigation to a tip link by reading the tip id from the target URI. If the event
 * aggregator and tips service resolve from the global context, it switches to the tips wizard. The
 * wizard then shows the referenced tip among the tips of its category.
 */
using System.Linq;
using System.Windows.Navigation;
using Garletor.Desktop.Platform.Services;
using Garletor.RalbeTia.Events;
using Garletor.RalbeTia.Interfaces;
using Garletor.RalbeTia.ViewModel;

namespace Garletor.RalbeTia.Services
{
	public class TipSelector
	{
		public void SelectTip(NavigatingCancelEventArgs e)
		{
			var tipId = GetTipId(e);
			// The single & evaluates both lookups even when the first fails, and the tip opens
			// only if both succeed.
			if (GlobalServices.Context.TryGetService(out IEventAggregator eventAggregator) &
				GlobalServices.Context.TryGetService(out IRalbeTiaService ralbeTiaService))
			{
				OpenReferencedTip(tipId, eventAggregator, ralbeTiaService);
			}
		}

		private void OpenReferencedTip(string tipId, IEventAggregator eventAggregator, IRalbeTiaService ralbeTiaService)
		{
			var tips = ralbeTiaService.Provider.GetAllTips();
			var referencedTip = tips.FirstOrDefault(t => t.TipInfo.Id == tipId);
			if (referencedTip == null)
			{
				return;
			}
			// Narrows the wizard to the category of the referenced tip. Nothing opens when the id
			// matches no tip.
			var selectedCategoryTips = tips.Where(t => t.TipInfo.Category == referencedTip.TipInfo.Category);

			eventAggregator.Publish(new ShowPageEvent(nameof(TipsWizardViewModel)));
			eventAggregator.Publish(new CurrentTipEvent(tipId, selectedCategoryTips.ToList<ITipViewModel>(), false));
		}

		private string GetTipId(NavigatingCancelEventArgs eventArgs)
		{
			// This takes the text from the last "tipId" onward and returns what follows its last
			// "=". For example, "…?tipId=42" yields "42", and with no "=" the whole remainder
			// starting at "tipId" is returned.
			var tmp = eventArgs.Uri.AbsoluteUri.Substring(eventArgs.Uri.AbsoluteUri.LastIndexOf("tipId"));
			var separatorIndex = tmp.LastIndexOf("=");
			separatorIndex++;
			return tmp.Substring(separatorIndex);
		}

	}
}
