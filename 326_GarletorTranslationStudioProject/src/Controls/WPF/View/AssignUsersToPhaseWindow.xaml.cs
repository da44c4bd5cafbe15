/*
 * Hosts an assign-users-to-phase view model in a WPF window: the constructor builds the XAML tree,
 * then SetData links the model to this window and binds it as DataContext.
 */
using Microsoft.Extensions.Logging;
using Garletor.Platform.Interfaces.UI;
using Garletor.Platform.UI.Dialogs;
using Garletor.TranslationStudio.ProjectServerPlugin.Interfaces;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Controls.WPF.View;

/// <summary>
/// Interaction logic for AssignUsersToPhaseWindow.xaml
/// </summary>
public partial class AssignUsersToPhaseWindow : DisplayWindow, IWindow<IAssignUsersToPhaseViewModel>
{

    public AssignUsersToPhaseWindow(ILoggerFactory loggerFactory) : base(loggerFactory) =>
        InitializeComponent();

    public void SetData(IAssignUsersToPhaseViewModel model)
    {
        // Done before binding, so the model already holds this window when bindings first read it.
        model.SetWindow(this);
        DataContext = model;
    }
}
