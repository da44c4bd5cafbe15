using System.Runtime.CompilerServices;

// The file-based project automation opens the API's Application as the program's factory does.
[assembly: InternalsVisibleTo("Garletor.ProjectAutomation.FileBased")]

// The project API's PowerShell cmdlets open it the same way.
[assembly: InternalsVisibleTo("Garletor.ProjectApi.Automation")]
