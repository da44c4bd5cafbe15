/*
 * Supplies tip view models for the welcome wizard, as a clickable list, and as an observable
 * collection built for a context string.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Garletor.RalbeTia.Interfaces
{
    internal interface ITipsProvider
    {
        List<ITipViewModel> GetWelcomeWizardTips();

        List<IClickableTipViewModel> GetAllTips();

        ObservableCollection<IClickableTipViewModel> GetContextSpecificTips(
            string context,
            bool allTips,
            IWindowBuilder windowBuilder, IRalbeTiaTelemetryRecorder ralbeTiaTelemetryRecorder);
    }
}
