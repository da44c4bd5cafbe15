/*
 * Immutable message carrying a tip id, the tip list it belongs to, and a flag for whether all tips
 * should be shown.
 */
namespace Garletor.RalbeTia.Events
{
  using System.Collections.Generic;

  using Garletor.RalbeTia.Interfaces;

  public class CurrentTipEvent
  {
    public CurrentTipEvent(string tipId, List<ITipViewModel> tips, bool showAllTips)
    {
      TipId = tipId;
      Tips = tips;
      ShowAllTips = showAllTips;
    }

    public string TipId { get; }
    public List<ITipViewModel> Tips { get; }
    public bool ShowAllTips { get; }
  }
}
