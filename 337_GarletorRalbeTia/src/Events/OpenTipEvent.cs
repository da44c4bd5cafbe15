/*
 * Holds a list of tip view models and the id of the selected tip.
 */
using Garletor.RalbeTia.Interfaces;
using System.Collections.Generic;

namespace Garletor.RalbeTia.Events
{
	internal class OpenTipEvent
	{
		public List<ITipViewModel> TipIdList { get; set; }
		public string SelectedTipId { get; set; }
	}
}
