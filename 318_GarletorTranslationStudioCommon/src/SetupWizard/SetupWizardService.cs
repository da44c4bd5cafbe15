/*
 * Runs the backend of the setup wizard. On finish, it waits for the first studio window to be
 * created and then extracts the sample projects if the user asked for them. SetSharedData must
 * have run before that window appears, because the handler reads the shared model.
 */
namespace Garletor.TranslationStudio.Common.SetupWizard
{ 
  internal class SetupWizardService : Garletor.Desktop.Platform.Wizard.Framework.AbstractWizardBackendService, ISetupWizardService, Garletor.Desktop.Platform.Wizard.Framework.IWizardBackendService
  {
    private SetupWizardSharedData _model;
    private readonly Garletor.TranslationStudio.Api.ProjectManagement.IProjectManagementService _projectManagementService;
    public SetupWizardService(Garletor.TranslationStudio.Api.ProjectManagement.IProjectManagementService projectManagementService) : base()
    {
      _projectManagementService = projectManagementService;
    }
    public override void SetSharedData(Garletor.Desktop.Platform.Wizard.Framework.ISharedWizardData data)
    {
      // The cast throws if the wizard passes shared data of any other type.
      _model = (SetupWizardSharedData)data;
    }
    public override void ExecuteFinish()
    {
      // Defers the work until a studio window exists instead of running it while the wizard is
      // finishing.
      Garletor.Desktop.Platform.StudioPlatform.Studio.WindowCreated += Studio_WindowCreated;
    }
    private void Studio_WindowCreated(Garletor.Desktop.Platform.IStudioWindow window)
    {
      // Unsubscribes first, so the sample extraction runs at most once, even if more windows are
      // created later.
      Garletor.Desktop.Platform.StudioPlatform.Studio.WindowCreated -= Studio_WindowCreated;
      if (_model.InstallSamples)
      {
        SamplesManager samplesManager = new SamplesManager(_projectManagementService);
        samplesManager.ExtractSamples();
      }
    }
  }
}
