/*
 * Opens or adds one project named by the openProject argument, doing nothing when the argument is
 * absent. The definition declares exactly one value, and processing reads only that first value.
 */
using System.Collections.Generic;
using Garletor.Platform.Interfaces.CommandLine;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.Common.CommandLine
{
    internal class OpenProject : ICommandLineProcessor
    {
        internal const string OpenProjectArgument = "openProject";
        private readonly IProjectsViewService _projectsViewService;

        public OpenProject(IProjectsViewService projectsViewService)
        {
            _projectsViewService = projectsViewService;
        }

        public string TaskName => StringResources.OpenProjectCommandLineTask_Name;
        public string TaskDescription => StringResources.OpenProjectCommandLineTask_Description;

        public IEnumerable<CommandLineArgumentDefinition> SupportedArguments =>
            new List<CommandLineArgumentDefinition>
            {
                new CommandLineArgumentDefinition(OpenProjectArgument, StringResources.OpenProjectCommandLineTask_Files)
                {
                    // Min and max are both 1, so the argument carries one project path.
                    MinValues = 1,
                    MaxValues = 1,
                    SampleValues = new[] { "project" }
                }
            };

        public void ProcessCommandLine(CommandLineArguments args)
        {
            var arg = args[OpenProjectArgument];
            // No licence check is made here, unlike the document and TM processors.
            if (arg != null)
            {
                // Only index 0 is read and it assumes at least one value is present; any further
                // values would be ignored.
                _projectsViewService.OpenOrAddProject(arg.Values[0]);
            }
        }
    }
}
