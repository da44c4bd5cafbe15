using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.RalbeTia.Events;
using Garletor.RalbeTia.Interfaces;

namespace Garletor.RalbeTia.ViewModel
{
	/// <summary>
	/// All tips by category. Opening one shows the tips page with the tips of its category, starting at
	/// that tip.
	/// </summary>
	public class AllTipsViewModel : ViewModelBase, IRalbeTiaViewModel
	{
		public AllTipsViewModel(IEventAggregator eventAggregator, ICommand closeCommand, List<IClickableTipViewModel> tips)
		{
			CloseCommand = closeCommand;
			Categories = tips.GroupBy(t => t.TipInfo.Category ?? string.Empty).ToList();
			foreach (var category in Categories)
			{
				var categoryTips = category.ToList<ITipViewModel>();
				foreach (var tip in category)
				{
					var tipId = tip.TipInfo.Id;
					tip.OpenTipCommand = new DelegateCommand(() =>
					{
						eventAggregator.Publish(new ShowPageEvent(nameof(TipsWizardViewModel)));
						eventAggregator.Publish(new CurrentTipEvent(tipId, categoryTips, true));
					});
				}
			}
		}

		public string Id => "AllTipsViewModel";

		public ICommand CloseCommand { get; set; }

		public List<IGrouping<string, IClickableTipViewModel>> Categories { get; }
	}
}
