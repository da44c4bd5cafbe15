/*
 * Opens a single tip in a modal window, positioned on that tip within the surrounding list. It
 * times how long tips are viewed and saves the ones that were seen. When the window closes, it
 * records the visited pages for telemetry.
 */
namespace Garletor.RalbeTia.Commands
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Windows;
  using System.Windows.Input;

  using Garletor.Desktop.Platform;
  using Garletor.RalbeTia.Interfaces;

  using RalbeTia.Services;

  internal class OpenTipCommand : ICommand
  {
    private readonly List<ITipViewModel> _tipsList;
    private readonly IWindowBuilder _windowBuilder;
    private readonly IRalbeTiaTelemetryRecorder _ralbeTiaTelemetryRecorder;
    private readonly IStudioWindow _studioWindow;
    private readonly string _contextView;
    private readonly ITipViewModel _tipViewModel;
    private readonly ITimeTracker _timeTracker;
    private readonly IRalbeTiaSettings _ralbeTiaSettings;

    public event EventHandler CanExecuteChanged;

    public OpenTipCommand(ITipViewModel tip,
      List<ITipViewModel> tipsList,
      ITimeTracker timeTracker,
      IRalbeTiaSettings ralbeTiaSettings,
      IWindowBuilder windowBuilder,
      IRalbeTiaTelemetryRecorder ralbeTiaTelemetryRecorder,
      IStudioWindow studioWindow,
      string contextView)
    {
      _ralbeTiaSettings = ralbeTiaSettings;
      _timeTracker = timeTracker;
      _tipViewModel = tip;
      _contextView = contextView;
      _ralbeTiaTelemetryRecorder = ralbeTiaTelemetryRecorder;
      _studioWindow = studioWindow;
      _tipsList = tipsList;
      _windowBuilder = windowBuilder;
    }

    public bool CanExecute(object parameter) => true;

    public void Execute(object parameter)
    {
      _ralbeTiaTelemetryRecorder.RecordTipOpened(_tipViewModel.TipInfo, _contextView);
      // The start index is found by matching tip Ids, so it is the first list entry whose Id
      // equals the chosen tip's Id; FindIndex gives -1 when no entry matches.
      var tipWindow =
        _windowBuilder.BuildShowTipFlow(_tipsList, _tipsList.FindIndex(tip => tip.TipInfo.Id == _tipViewModel.TipInfo.Id), _timeTracker);

      // The handler stops the tracker before saving seen tips, then records the visited pages
      // under the "RalbeTia - Open Tip" flow name.
      tipWindow.Closing += (a, e) =>
      {
        RefreshGroupNotification(_timeTracker);
        _ralbeTiaTelemetryRecorder.RecordRalbeTiaFlow("RalbeTia - Open Tip", tipWindow.ViewModel.GetVisitedPages());
      };
      // The tracker starts before the dialog opens, so time spent in the modal window is counted.
      _timeTracker.Start();
      var window = tipWindow as Window;

      window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
      var windowOwner = new WindowOwner();
      windowOwner.Register(_studioWindow.NativeWindow, window);
      tipWindow.ShowDialog();
      tipWindow.Close();
    }

    private void RefreshGroupNotification(ITimeTracker timeTracker)
    {
      timeTracker.Stop();
      // Settings are rewritten only when some tip was seen. Union drops duplicates, so a saved
      // list {a, b} plus seen {b, c} is stored as {a, b, c}.
      if (timeTracker.SeenTips.Any())
      {
        _ralbeTiaSettings.ConfigureSeenTipsSetting(
          _ralbeTiaSettings.GetSeenTipsList().Union(timeTracker.SeenTips).ToList());
      }
    }
  }
}
