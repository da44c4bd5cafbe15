using System.Runtime.CompilerServices;

// The file-based project automation opens the API's Application as the program's factory does.
[assembly: InternalsVisibleTo("Garletor.ProjectAutomation.FileBased")]

// The project API's PowerShell cmdlets open it the same way.
[assembly: InternalsVisibleTo("Garletor.ProjectApi.Automation")]

// The program's project management opens the program's projects provider the same way and closes projects in it.
[assembly: InternalsVisibleTo("Garletor.TranslationStudio.ProjectManagement")]
