using System.Collections.Generic;
using Garletor.LanguagePlatform.Core;

namespace Garletor.ProjectApi.Implementation
{
    /// <summary>
    /// What a project cascade is built from: the project's (general) cascade, the language
    /// direction's own (specific) cascade, which is used instead when it overrides its parent, the
    /// language pair, and the filter and order of the providers.
    /// </summary>
    public class ProjectCascadeSettings
    {
        public ProjectCascadeSettings(ProjectCascadeItem generalCascadeItem, ProjectCascadeItem specificCascadeItem, LanguagePair languageDirection)
        {
            GeneralCascadeItem = generalCascadeItem;
            SpecificCascadeItem = specificCascadeItem;
            LanguageDirection = languageDirection;
        }

        public ProjectCascadeItem GeneralCascadeItem { get; private set; }

        /// <summary>
        /// May be null: then the general cascade is used.
        /// </summary>
        public ProjectCascadeItem SpecificCascadeItem { get; private set; }

        public LanguagePair LanguageDirection { get; private set; }

        /// <summary>
        /// Leaves out the providers it returns true for; null keeps them all.
        /// </summary>
        public ProjectCascadeEntryDataFilterFunction Filter { get; set; }

        /// <summary>
        /// Orders the providers; null keeps the cascade's order.
        /// </summary>
        public IComparer<ProjectCascadeEntryData> Sort { get; set; }

        /// <summary>
        /// True when the cascade is only searched: its providers are not opened for updates.
        /// </summary>
        public bool ReadOnly { get; set; }

        /// <summary>
        /// The cascade in force: the specific one when it overrides its parent, else the general one.
        /// </summary>
        internal ProjectCascadeItem EffectiveCascadeItem
        {
            get { return SpecificCascadeItem != null && SpecificCascadeItem.OverrideParent ? SpecificCascadeItem : GeneralCascadeItem; }
        }
    }
}
