using System.Runtime.CompilerServices;

// The file-based automation fills the read-only results (projects' files, tasks, reports).
[assembly: InternalsVisibleTo("Garletor.ProjectAutomation.FileBased")]
