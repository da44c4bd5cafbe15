/*
 * Base for the glossary ribbon actions: it keeps each button's Available and Enabled in step with
 * the projects view, and gives subclasses StartBusy and StopBusy to wrap their work. Initialize
 * hooks three controller events. Selection and activation changes re-evaluate enablement as
 * Glossary Converter present, CanEnable true and exactly one selected project. Subclasses override
 * CanEnable for their own test and Execute for the work.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Garletor.Desktop.IntegrationApi;
using Garletor.TranslationStudioAutomation.IntegrationApi;
using Garletor.ProjectAutomation.FileBased;
using Garletor.MultiTerm.Tools.GlossaryPlugin.Core;


namespace Garletor.Actions.Sample
{
  public class GlossaryGenericAction : AbstractViewControllerAction<ProjectsController>
  {
    /// <summary>
    /// Set on the first selection change so the forced Available = true happens only once.
    /// </summary>
    protected bool _initialised = false;
    protected string _originalText;
    protected Icon _originalIcon;

    protected override void Execute()
    {

    }

    public override void Initialize()
    {
      // Hidden until the first activation or selection event makes it available.
      Available = false;
      base.Initialize();
      Controller.ActivationChanged += Controller_ActivationChanged;
      Controller.SelectedProjectsChanged += new EventHandler(Controller_SelectedProjectsChanged);
      Controller.CurrentProjectChanged += new EventHandler(Controller_CurrentProjectChanged);
      int selectProjsCount = 0;
      if (Controller.SelectedProjects != null)
            selectProjsCount = Controller.SelectedProjects.Count();
      // This first check skips CanEnable; the event handlers below add it.
      Enabled = _gcInstalled && (selectProjsCount == 1);
    }

    private void Controller_CurrentProjectChanged(object sender, EventArgs e)
    {
      if (Controller.CurrentProject == null)
        Logger.Instance.log("Current Project Changed " + GetType().ToString() + ": none");
      else
        Logger.Instance.log("Current Project Changed " + GetType().ToString() + ": " + Controller.CurrentProject.GetProjectInfo().Name);
      // When the current project isn't already selected, the selection is replaced by that project
      // alone, so afterwards exactly one project is selected.
      if ((Controller.CurrentProject != null) &&
          (!Controller.SelectedProjects.Contains(Controller.CurrentProject)))
      {
        List<FileBasedProject> selectedProjects = new List<FileBasedProject>();
        selectedProjects.Add(Controller.CurrentProject);
        Controller.SelectedProjects = selectedProjects;
      }
    }

    public virtual bool CanEnable()
    {
      return true;
    }

    private void Controller_SelectedProjectsChanged(object sender, EventArgs e)
    {
      int selectedCount = Controller.SelectedProjects.Count();
      IEnumerator<FileBasedProject> iEnu = Controller.SelectedProjects.GetEnumerator();
      string name = "none";
      if (iEnu.MoveNext())
        name = iEnu.Current.GetProjectInfo().Name;
      Logger.Instance.log("Selected Project Changed " + GetType().ToString() + ": " + selectedCount + ", " + name);
      Enabled = (_gcInstalled && CanEnable() && (selectedCount == 1));
      if (!_initialised)
      {
        Available = true;
        _initialised = true;
        Logger.Instance.log("Forced initial Activation");
      }
    }

    private void Controller_ActivationChanged(object sender, ActivationChangedEventArgs e)
    {
      Logger.Instance.log("ActivationChanged " + GetType().ToString() + ": " + e.Active);
      Available = e.Active;
      if (e.Active)
      {
        int selectedCount = 0;
        if (Controller.SelectedProjects != null)
          selectedCount = Controller.SelectedProjects.Count();
        Enabled = (_gcInstalled && CanEnable() && (selectedCount == 1));
      }
      else
        Enabled = false;
    }

    protected void StartBusy()
    {
      // StopBusy restores from these fields, so it must follow a StartBusy call on the same
      // action.
      _originalText = Text;
      Text = "Busy...";
      _originalIcon = Icon;
      Icon = Garletor.MultiTerm.Tools.GlossaryPlugin.Resources.Resources.busy;
      // Pumps pending window messages so the busy label and icon show before the synchronous work
      // in Execute blocks the UI thread.
      System.Windows.Forms.Application.DoEvents();
    }

    protected void StopBusy()
    {
      Text = _originalText;
      Icon = _originalIcon;
      Controller.RefreshProjects();

    }

    /// <summary>
    /// Defaults to true; GlossaryGenericGcAction sets it before calling Initialize here.
    /// </summary>
    protected bool _gcInstalled = true;
  }
}
