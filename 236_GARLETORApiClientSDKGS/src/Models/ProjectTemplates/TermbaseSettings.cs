/*
 * Carries the same termbase facts as TermbasesDetails plus its own Id, all as plain settable
 * properties with no logic.
 */
using System;
using System.Collections.Generic;

namespace GARLETOR.ApiClientSDK.GS.Models.ProjectTemplates
{
    /// <summary>
    /// A termbase of a project template sent to the server.
    /// </summary>
    public class TermbaseSettings
    {
        public int Entries { get; set; }
        public bool HasNoLanguageMapping { get; set; }
        /// <summary>
        /// Id and TermbaseId are separate Guid properties, and nothing in this class links them.
        /// </summary>
        public Guid Id { get; set; }
        public bool IsDeleted { get; set; }
        public bool IsFileBased { get; set; }
        public bool IsLocal { get; set; }
        /// <summary>
        /// Languages has no initializer, so it is null until set.
        /// </summary>
        public List<Language> Languages { get; set; }
        public string Name { get; set; }
        public Guid TermbaseId { get; set; }
        public string Uri { get; set; }
    }
}
