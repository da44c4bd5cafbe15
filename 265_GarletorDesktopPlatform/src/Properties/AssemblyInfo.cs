using System.Runtime.CompilerServices;

// The tests reach the platform's internal services (the command line parser, the settings
// dialog factory) the way the platform itself calls them.
[assembly: InternalsVisibleTo("Platform.Tests")]
[assembly: InternalsVisibleTo("PlatformUI.Tests")]

// The Windows Forms layer builds the platform's command bars, views and settings dialog over its
// internal command bar, view-control and settings types.
[assembly: InternalsVisibleTo("Garletor.Platform.UI")]

// The translation environment's common layer calls the platform's internal Windows API, process
// starter and path checks.
[assembly: InternalsVisibleTo("Garletor.TranslationStudio.Common")]

// The translation environment's user interface names the start view after the platform's string for it.
[assembly: InternalsVisibleTo("Garletor.TranslationStudio.UI")]

// The translation environment's program sets the thread's interface language from the platform's user interface options.
[assembly: InternalsVisibleTo("TelvoDex")]

// The alignment editor checks its jobs' arguments with the platform's argument checks.
[assembly: InternalsVisibleTo("Garletor.TranslationStudio.AlignmentEditor")]
// So does the editor (its recent documents preference).
[assembly: InternalsVisibleTo("Garletor.TranslationStudio.Editor")]

// The translation memory manager's alignment wizard checks the output folder the user types with the platform's path checks.
[assembly: InternalsVisibleTo("Garletor.TranslationStudio.TranslationMemoryManager")]

// The projects, files and reports views name their view parts' target view after the platform's strings for them.
[assembly: InternalsVisibleTo("Garletor.TranslationStudio.ProjectManagement")]
// So does packaging's task history part of the files view.
[assembly: InternalsVisibleTo("Garletor.TranslationStudio.Packaging")]

// AnyTM's mixed source view part names its target view after the platform's string for the editor view.
[assembly: InternalsVisibleTo("Garletor.TranslationStudio.Plugins.AnyTM")]
