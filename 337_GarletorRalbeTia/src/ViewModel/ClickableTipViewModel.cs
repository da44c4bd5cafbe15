using System.Windows.Input;
using Garletor.RalbeTia.Interfaces;
using Garletor.RalbeTia.Model;

namespace Garletor.RalbeTia.ViewModel
{
	/// <summary>
	/// A tip in a list: opened by its command, marked when it is new.
	/// </summary>
	public class ClickableTipViewModel : TipViewModel, IClickableTipViewModel
	{
		public ClickableTipViewModel(Tip tip, string tipsPath, IMarkDownToHtmlConverter markDownToHtmlConverter)
			: base(tip, tipsPath, markDownToHtmlConverter)
		{
		}

		public ICommand OpenTipCommand { get; set; }

		public bool IsNew => TipInfo.IsNew;
	}
}
