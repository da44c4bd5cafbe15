/*
 * Builds host windows for a welcome flow with a link and tips, a tip flow starting at an index
 * with a time tracker, and an all-tips flow.
 */
using System.Collections.Generic;
using System.Windows;

namespace Garletor.RalbeTia.Interfaces
{
    public interface IWindowBuilder
    {
        IHostWindow BuildRalbeTiaFlow(string welcomeText, string welcomeLinkText, string welcomeLink, List<ITipViewModel> newTips);

        IHostWindow BuildShowTipFlow(List<ITipViewModel> newTips, int currentTipIndex, ITimeTracker timeTracker);

        IHostWindow BuildShowAllTipsFlow();
    }
}
