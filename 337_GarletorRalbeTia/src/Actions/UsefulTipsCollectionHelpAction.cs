/*
 * Opens the modal window that lists every tip, owned by the studio's main window. It records which
 * pages were visited when the window closes. Execute gets the window from
 * BuildTipsCollectionWindow and lets WindowOwner attach it to the native studio window before
 * showing it modally.
 */
namespace Garletor.RalbeTia.Actions
{
  using System;
  using System.Windows;

  using Garletor.Desktop.Platform;
  using Garletor.Desktop.Platform.CommandBars;
  using Garletor.Desktop.Platform.Services;

  using Garletor.RalbeTia.Interfaces;
  using Garletor.RalbeTia.Services;

  internal class UsefulTipsCollectionHelpAction : AbstractAction
  {
    private readonly IExceptionHandlingService _exceptionHandlingService;
    private readonly IRalbeTiaService _ralbeTiaService;
    private readonly IEventAggregator _eventAggregator;
    private readonly ITelemetryService _telemetryService;
    private readonly IMessageService _messageService;
    private readonly IStudioWindow _studioWindow;

    public UsefulTipsCollectionHelpAction(IExceptionHandlingService exceptionHandlingService,
      IRalbeTiaService ralbeTiaService,
      IEventAggregator eventAggregator,
      ITelemetryService telemetryService, IMessageService messageService, IStudioWindow studioWindow)
    {
      _exceptionHandlingService = exceptionHandlingService;
      _ralbeTiaService = ralbeTiaService;
      _eventAggregator = eventAggregator;
      _telemetryService = telemetryService;
      _messageService = messageService;
      _studioWindow = studioWindow;
    }

    public override void Execute()
    {
      try
      {
        // A null result means the builder produced no window, so nothing is shown and no error is
        // reported.
        var window = BuildTipsCollectionWindow();
        if (window == null)
        {
          return;
        }

        window.WindowStartupLocation = WindowStartupLocation.CenterOwner;

        var windowOwner = new WindowOwner();
        windowOwner.Register(_studioWindow.NativeWindow, window);
        // ShowDialog blocks until the user dismisses the window, so Close runs only after the
        // modal loop ends.
        window.ShowDialog();
        window.Close();
      }
      catch (ArgumentNullException e)
      {
        _exceptionHandlingService.HandleException(e, StringResources.MissingRalbeTiaContent);
      }
    }

    private Window BuildTipsCollectionWindow()
    {
      // One recorder is shared by the builder and the Closing handler, so the flow is recorded
      // through the same instance that served the window.
      var telemetryRecorder = new RalbeTiaTelemetryRecorder(_telemetryService);
      var windowBuilder = new WindowBuilder(_ralbeTiaService, telemetryRecorder, _eventAggregator, _messageService);
      var tipWindow = windowBuilder.BuildShowAllTipsFlow();

      if (tipWindow == null)
      {
        return null;
      }

      // Recording happens on Closing, so the visited-page list is read while the view model is
      // still attached to the window.
      tipWindow.Closing += (a, e) =>
      {
        telemetryRecorder.RecordRalbeTiaFlow("RalbeTia - Useful Tip Collection", tipWindow.ViewModel.GetVisitedPages());
      };

      // A built window that is not a WPF Window becomes null here, and Execute then shows nothing.
      return tipWindow as Window;
    }
  }
}
