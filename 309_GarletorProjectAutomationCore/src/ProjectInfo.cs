using System;
using System.Collections.Generic;
using Garletor.Core.Globalization;

namespace Garletor.ProjectAutomation.Core
{
    /// <summary>
    /// The description of a project: the details it is created with, and that GetProjectInfo gives back.
    /// </summary>
    public class ProjectInfo
    {
        public ProjectInfo()
        {
            TargetLanguages = new Language[0];
        }
        
        /// <summary>
        /// The id of the project; a new project gets one when none is set.
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// The name of the project, also the name of its project file.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The description of the project.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// The folder that holds the project file and its files.
        /// </summary>
        public string LocalProjectFolder { get; set; }

        /// <summary>
        /// The source language of the project.
        /// </summary>
        public Language SourceLanguage { get; set; }

        /// <summary>
        /// The target languages of the project, one language direction each.
        /// </summary>
        public Language[] TargetLanguages { get; set; }

        /// <summary>
        /// When the project is due, if set.
        /// </summary>
        public DateTime? DueDate { get; set; }

        /// <summary>
        /// When the project was created.
        /// </summary>
        public DateTime CreatedAt { get; internal set; }

        /// <summary>
        /// The user who created the project.
        /// </summary>
        public string CreatedBy { get; internal set; }

        /// <summary>
        /// The status of the project.
        /// </summary>
        public ProjectStatus Status { get; internal set; }

        /// <summary>
        /// Where the project comes from (e.g. a package or the cloud); empty for a local project.
        /// </summary>
        public string ProjectOrigin { get; set; }
    }
}
