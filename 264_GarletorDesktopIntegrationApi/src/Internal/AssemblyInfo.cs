using System.Runtime.CompilerServices;

// The translation environment's program registers the integration API's plug-in logger factory and command bar items
// provider in its container.
[assembly: InternalsVisibleTo("TelvoDex")]
// The integration API's project relay hands plug-ins' package wizard pages to the program (StudioWizardPage.ToInternal).
[assembly: InternalsVisibleTo("Garletor.TranslationStudioAutomation.IntegrationApi")]
