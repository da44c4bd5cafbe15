using System.Runtime.CompilerServices;

// The file-based automation fills the read-only results (projects' files, tasks, reports).
[assembly: InternalsVisibleTo("Garletor.ProjectAutomation.FileBased")]

// The automation's task base makes the project files it hands its tasks.
[assembly: InternalsVisibleTo("Garletor.ProjectAutomation.AutomaticTasks")]
