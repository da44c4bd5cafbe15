using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Garletor.Desktop.Platform;
using Garletor.RalbeTia.ViewModel;

namespace Garletor.RalbeTia.ViewPart.View
{
	/// <summary>
	/// The tips panel's content: buttons for all or new tips, and the tips, each opening its tip.
	/// </summary>
	public partial class TipInfoView : IInternalUIControl
	{
		private TipsViewPartViewModel _viewModel;

		internal void Show(TipsViewPartViewModel viewModel)
		{
			if (_viewModel != null)
			{
				_viewModel.PropertyChanged -= OnViewModelChanged;
			}
			_viewModel = viewModel;
			_viewModel.PropertyChanged += OnViewModelChanged;
			ShowTips();
		}

		private void OnViewModelChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == nameof(TipsViewPartViewModel.FilteredTips))
			{
				ShowTips();
			}
		}

		private void ShowTips()
		{
			var panel = new StackPanel { Margin = new Thickness(4) };
			var filters = new StackPanel { Orientation = Orientation.Horizontal };
			filters.Children.Add(new Button { Content = StringResources.AllTips, Command = _viewModel.GetCommand("AllTipsCommand"), Margin = new Thickness(2) });
			filters.Children.Add(new Button { Content = StringResources.NewTips, Command = _viewModel.GetCommand("NewTipsCommand"), Margin = new Thickness(2) });
			panel.Children.Add(filters);
			if (_viewModel.FilteredTips != null)
			{
				foreach (var tip in _viewModel.FilteredTips)
				{
					var text = tip.IsNew ? string.Format(StringResources.NewTip, tip.TipInfo.Title) : tip.TipInfo.Title;
					panel.Children.Add(new Button { Content = text, Command = tip.OpenTipCommand, HorizontalAlignment = HorizontalAlignment.Left, Margin = new Thickness(2) });
				}
			}
			Content = new ScrollViewer { Content = panel, VerticalScrollBarVisibility = ScrollBarVisibility.Auto };
		}

		public void Dispose()
		{
			if (_viewModel != null)
			{
				_viewModel.PropertyChanged -= OnViewModelChanged;
			}
		}
	}
}
