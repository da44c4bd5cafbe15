/*
 * Fills a placeholder settings page with links to the subcategories and sibling pages of the
 * current category. GetControl builds the control once, hooks its Selected event and fills it, and
 * OnActivate refills it each time the page is shown. Entries are kept when the host has no filter
 * or its filter allows them, and a double-clicked entry becomes the host's active category or
 * page. The page keeps no settings, so saving and resetting do nothing.
 */
using Garletor.Core.Settings;
using Garletor.MultiTerm.Desktop.Platform.Settings;

namespace Garletor.MultiTerm.Desktop.Common
{
    public class BlankSettingsPage : AbstractSettingsPage, IBlankSettingsPage, ISettingsPageSiteAware
    {
        private BlankSettingsPageControl _control;

        public BlankSettingsPage()
        {
        }

        /// <summary>
        /// Uses _control, so GetControl must have built it before the page is activated.
        /// </summary>
        public override void OnActivate()
        {
            base.OnActivate();

            UpdateControl(Site, _control);
        }

        private void UpdateControl(ISettingsPageSite site, BlankSettingsPageControl control)
        {
            control.Title = GetTitle(site);
            control.Message = GetMessage(site);

            control.ClearItems();
            AddCategories(site, control);
            AddPages(site, control);
        }

        protected virtual string GetTitle(ISettingsPageSite site)
        {
            ISettingsPageCategoryReference selectedCategory = site.Reference.Category;
            return selectedCategory.Name;
        }

        protected virtual string GetMessage(ISettingsPageSite site)
        {
            ISettingsPageCategoryReference selectedCategory = site.Reference.Category;
            string description = selectedCategory.Description;
            // A description that only repeats the title gives null, which hides the message in the
            // control.
            if (Equals(description, GetTitle(site)))
            {
                return null;
            }
            
            return selectedCategory.Description;
        }

        private void AddCategories(ISettingsPageSite site, BlankSettingsPageControl control)
        {
            // Child categories of the current category, each kept only if there is no filter or
            // the filter allows it.
            foreach (ISettingsPageCategoryReference category in site.Reference.Category.SettingsPageCategory.SettingsPageCategories)
            {
                if (Site.Host.Filter == null || Site.Host.Filter.ShouldDisplay(category))
                {
                    control.AddCategory(category);
                }
            }                  	
        }

        private void AddPages(ISettingsPageSite site, BlankSettingsPageControl control)
        {
            ISettingsPageReference currentPage = site.Reference;

            foreach (ISettingsPageReference page in site.Reference.Category.SettingsPageCategory.SettingsPages)
            {
                if (Site.Host.Filter == null || Site.Host.Filter.ShouldDisplay(page))
                {
                    // Compared by reference, so the page being shown is left out of its own list.
                    if (!ReferenceEquals(page, currentPage))
                    {
                        control.AddPage(page);
                    }
                }
            }
        }

        private void _control_Selected(object sender, SelectedEventArgs eventArgs)
        {
            object selected = eventArgs.SelectedItem;
            // Both checks run, so an item that is both a category and a page sets both on the
            // host.
            if (selected is ISettingsPageCategoryReference)
            {
                ISettingsPageCategoryReference selectedCategory = (ISettingsPageCategoryReference)selected;
                Site.Host.ActiveSettingsPageCategory = selectedCategory;
            }
            if (selected is ISettingsPageReference)
            {
                ISettingsPageReference selectedPage = (ISettingsPageReference)selected;
                Site.Host.ActiveSettingsPage = selectedPage;
            }
        }

        public override object GetControl()
        {
            // Built and filled only on the first call; later calls return the same instance until
            // Dispose.
            if (_control == null)
            {
                _control = new BlankSettingsPageControl();
                _control.Selected += _control_Selected;
                UpdateControl(Site, _control);
            }

            return _control;
        }

        public override bool HasDefaultSettings
        {
            get
            {
                return false;
            }
        }

        public override void ResetToDefaults()
        {
        }

        public override void Save()
        {
        }

        public ISettingsPageSite Site
        {
            get;
            set;
        }


        public override void Dispose()
        {
            // Cleared so a later GetControl call builds a new control.
            if (_control != null)
            {
                _control.Dispose();
                _control = null;
            }
        }
    }
}
