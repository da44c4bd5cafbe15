using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Interop;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.UI;
using Garletor.Platform.UI.Dialogs;
using Garletor.Platform.UI.Factories;
using Garletor.Platform.UI.Helpers;

namespace Garletor.Platform.UI.Wizard.Framework
{
  /// <summary>
  /// Generic Wizard window
  /// </summary>
  internal partial class WizardWindow : DisplayWindow, IWindow<WizardBuildData>, IWizardWindow
  {
    private IWizardWindowViewModel _vm;
    private readonly IMessageService _messageService;

    /// <summary>
    ///  Default constructor
    /// </summary>
    public WizardWindow(IMessageService messageService, ILoggerFactory loggerFactory) : base(loggerFactory)
    {
      InitializeComponent();
      _messageService = messageService;
    }

    /// <summary>
    /// Method for initializing the wizard window.
    /// </summary>
    /// <param name="data">The data.</param>
    void IWindow<WizardBuildData>.SetData(WizardBuildData data)
    {
      // Runs before anything else so the size is set before the window is shown, which keeps
      // centring working.
      WorkAroundWpfCenteringLimitation(data);

      // configure window
      if (data.WindowIcon != null)
      {
        Icon = data.WindowIcon;
      }

      // configure and register views
      MapViews(data.PageMappings);

      // set view model
      data.ViewModel.SetWindow(this);
      // The view model gets the window before it becomes the DataContext, so bindings never see a
      // view model without its window.
      DataContext = _vm = data.ViewModel;

      // Must follow the DataContext assignment because it walks _vm.Pages; calling it earlier
      // would dereference a null _vm.
      AssignOwner();
    }

    /// <summary>
    /// Finishes the dialog
    /// </summary>
    public void Finish()
    {
      // This is a hack for a WPF logic flaw: 
      // http://stackoverflow.com/questions/13786327/wpf-dialogresult-for-a-modeless-window
      if (ComponentDispatcher.IsThreadModal)
      {
        // Setting DialogResult on a modal window also closes it, so Close must not be called as
        // well.
        DialogResult = true;
        return;
      }

      // Reached for a modeless window, where setting DialogResult would throw.
      Close();
    }

    /// <summary>
    /// Cancels the dialog
    /// </summary>
    public void Cancel()
    {
      // NOTE: This cannot set the DialogResult to false because it loads the window modless.
      Close();
    }

    /// <summary>
    /// HACK: WPF starts new window at top left position if startupLocation is CenterScreen and if the width is not specified -> work around is forcing width change event
    /// This is a WPF bug
    /// </summary>
    /// <param name="data"></param>
    private void WorkAroundWpfCenteringLimitation(WizardBuildData data)
    {
      // Each minimum is set before its size, so the size change fires as a real change event.
      MinWidth = data.MinWidth;
      Width = data.Width;

      MinHeight = data.MinHeight;
      Height = data.Height;
    }

    private void MapViews(IList<(Type View, Type ViewModel)> pages)
    {
      // Templates go into the content control's own resources, so view lookup applies only inside
      // this window.
      var dataTemplateFactory = new DataTemplateFactory(PageContent.Resources);

      foreach (var viewModel in pages)
        dataTemplateFactory.RegisterTemplate(viewModel.ViewModel, viewModel.View);
    }

    private void AssignOwner()
    {
      foreach (var page in _vm.Pages)
      {
        // Only pages that implement IWpfOwnerAware get an owner; other pages are skipped.
        if (page is IWpfOwnerAware wpfAware)
          wpfAware.SetWpfOwner(new WpfOwnerAdapter(this));
      }
    }
      
    private void Window_Closed(object sender, System.EventArgs e)
    {
      // Null checks cover a window closed before SetData ran. Telemetry is sent before listeners
      // hear of the close.
      _vm?.SendTelemetry();
      _vm?.NotifyClosed();
    }

    private void Window_Closing(object sender, CancelEventArgs e)
    {
      // A null view model counts as not processing, so the close goes ahead.
      if (_vm?.IsProcessing ?? false)
      {
        // The close is refused while work runs, and the user is told why.
        e.Cancel = true;
        _messageService.ShowError(StringResources.Wizard_CannotClose);
      }      
    }
  }
}
