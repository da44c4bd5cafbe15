using System.Collections.Generic;
using System.Linq;

namespace Garletor.ProjectApi
{
    /// <summary>
    /// One entry of a project's translation provider cascade: a main translation provider, the
    /// project translation providers that go with it, and how the entry is searched and updated.
    /// </summary>
    public class ProjectCascadeEntryItem : ICopyable<ProjectCascadeEntryItem>
    {
        public ProjectCascadeEntryItem(ITranslationProviderItem mainTranslationProviderItem,
            IEnumerable<ITranslationProviderItem> projectTranslationProviderItems,
            bool performUpdate, bool performNormalSearch, bool performConcordanceSearch, int penalty)
        {
            MainTranslationProviderItem = mainTranslationProviderItem;
            ProjectTranslationProviderItems = projectTranslationProviderItems != null
                ? projectTranslationProviderItems.ToList()
                : new List<ITranslationProviderItem>();
            PerformUpdate = performUpdate;
            PerformNormalSearch = performNormalSearch;
            PerformConcordanceSearch = performConcordanceSearch;
            Penalty = penalty;
        }

        /// <summary>
        /// The main translation provider of the entry.
        /// </summary>
        public ITranslationProviderItem MainTranslationProviderItem { get; set; }

        /// <summary>
        /// The project translation providers that belong to the main one.
        /// </summary>
        public List<ITranslationProviderItem> ProjectTranslationProviderItems { get; private set; }

        public bool PerformUpdate { get; set; }

        public bool PerformNormalSearch { get; set; }

        public bool PerformConcordanceSearch { get; set; }

        /// <summary>
        /// Subtracted from the score of every match the entry gives.
        /// </summary>
        public int Penalty { get; set; }

        /// <summary>
        /// True when the main translation provider has to be upgraded before it can be used.
        /// </summary>
        public bool NeedsMaintainance
        {
            get { return MainTranslationProviderItem != null && MainTranslationProviderItem.NeedsMaintainance; }
            set
            {
                if (MainTranslationProviderItem != null)
                {
                    MainTranslationProviderItem.NeedsMaintainance = value;
                }
            }
        }

        /// <summary>
        /// A copy of the entry with copies of its translation provider items.
        /// </summary>
        public ProjectCascadeEntryItem Copy()
        {
            return new ProjectCascadeEntryItem(CopyItem(MainTranslationProviderItem),
                ProjectTranslationProviderItems.Select(CopyItem),
                PerformUpdate, PerformNormalSearch, PerformConcordanceSearch, Penalty);
        }

        private static ITranslationProviderItem CopyItem(ITranslationProviderItem item)
        {
            ICopyable<ITranslationProviderItem> copyable = item as ICopyable<ITranslationProviderItem>;
            return copyable != null ? copyable.Copy() : item;
        }

        /// <summary>
        /// Entries are equal when their providers and options are.
        /// </summary>
        public override bool Equals(object obj)
        {
            ProjectCascadeEntryItem other = obj as ProjectCascadeEntryItem;
            return other != null
                && Equals(other.MainTranslationProviderItem, MainTranslationProviderItem)
                && other.ProjectTranslationProviderItems.SequenceEqual(ProjectTranslationProviderItems)
                && other.PerformUpdate == PerformUpdate
                && other.PerformNormalSearch == PerformNormalSearch
                && other.PerformConcordanceSearch == PerformConcordanceSearch
                && other.Penalty == Penalty;
        }

        public override int GetHashCode()
        {
            return MainTranslationProviderItem == null ? 0 : MainTranslationProviderItem.GetHashCode();
        }
    }
}
