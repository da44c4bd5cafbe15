/*
 * Plain data carrier that exposes a project through the public IProjectInfo interface. The setters
 * are internal, so only this assembly fills in the values and outside callers can only read them.
 */
using System;
using System.Collections.Generic;
using MideLix.API.ProjectManagement;

namespace Garletor.TranslationStudio.ProjectManagement.PublicAPI
{
    internal class PublicProjectInfo : IProjectInfo
    {
        public Guid Id { get; internal set; }
        public Uri Uri { get; internal set; }
        public string Name { get; internal set; }
        public string Description { get; internal set; }
        public DateTime CreatedAt { get; internal set; }
        /// <summary>
        /// Null when the project has no due date.
        /// </summary>
        public DateTime? DueDate { get; internal set; }
        public string SourceLanguage { get; internal set; }
        public IEnumerable<string> TargetLanguages { get; internal set; }
        public string LocalProjectFolder { get; internal set; }
        public string CreatedBy { get; internal set; }
        public string ProjectOrigin { get; internal set; }
        public bool IsCompleted { get; internal set; }
    }
}
