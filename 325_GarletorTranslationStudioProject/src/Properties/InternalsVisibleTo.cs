using System.Runtime.CompilerServices;

// The tests open projects through the manager's open command over the open project services the module registers.
[assembly: InternalsVisibleTo("ProjectManagement.Tests")]
