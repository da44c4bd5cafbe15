/*
 * Implements a settings page with no settings of its own. It shows its category's title and
 * description, and lists the subcategories and the other pages of that category that the host's
 * filter lets through. Choosing an entry makes it the host's active category or page. The view is
 * built, wired to Selected and filled on the first GetControl call, and OnActivate refills it.
 * Site must therefore be set before either call, and GetControl must run before OnActivate. Save
 * and ResetToDefaults do nothing.
 */
using System;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.Settings;
using Garletor.Platform.UI.BlankSettings;

namespace Garletor.Platform.UI
{
    public class BlankSettingsPage : AbstractSettingsPage, IBlankSettingsPage, ISettingsPageSiteAware
    {
        private object _control; // a BlankSettingsPageView: kept untyped, so that the page loads where WPF does not

        public BlankSettingsPage()
        {
        }

        public override void OnActivate()
        {
            base.OnActivate();

            // Refilling on each activation reflects the host's current filter and category
            // contents. If _control is still null, the call fails inside UpdateControl.
            UpdateControl(Site, (BlankSettingsPageView)_control);
        }

        private void UpdateControl(ISettingsPageSite site, BlankSettingsPageView control)
        {
            control.Title = GetTitle(site);
            control.Message = GetMessage(site);
            // Clearing first keeps repeated updates from duplicating entries.
            control.ClearItems();

            AddCategories(site, control);
            AddPages(site, control);
        }

        private string GetTitle(ISettingsPageSite site)
        {
            ISettingsPageCategoryReference category = site.Reference.Category;
            return category.Name;
        }

        protected virtual string GetMessage(ISettingsPageSite site)
        {
            ISettingsPageCategoryReference category = site.Reference.Category;
            string description = category.Description;
            // A description equal to the title is dropped so the text is not shown twice. For
            // example, Name "General" with Description "General" gives a null message.
            if (Object.Equals(description, GetTitle(site)))
            {
                return null;
            }

            return category.Description;
        }

        private void AddCategories(ISettingsPageSite site, BlankSettingsPageView control)
        {
            foreach (ISettingsPageCategoryReference subcategory in site.Reference.Category.SettingsPageCategory.SettingsPageCategories)
            {
                // A null filter lets every entry through.
                if (Site.Host.Filter == null || Site.Host.Filter.ShouldDisplay(subcategory))
                {
                    control.AddCategory(subcategory);
                }
            }
        }

        private void AddPages(ISettingsPageSite site, BlankSettingsPageView control)
        {
            ISettingsPageReference thisPage = site.Reference;
            foreach (ISettingsPageReference page in site.Reference.Category.SettingsPageCategory.SettingsPages)
            {
                if (Site.Host.Filter == null || Site.Host.Filter.ShouldDisplay(page))
                {
                    // Comparing by reference keeps this page out of its own list.
                    if (!ReferenceEquals(page, thisPage))
                    {
                        control.AddPage(page);
                    }
                }
            }
        }

        private void _control_Selected(object sender, SelectedEventArgs eventArgs)
        {
            object selectedObject = eventArgs.SelectedItem;
            // Both checks run, so an item implementing both interfaces sets the active category
            // first and then the active page.
            if (selectedObject is ISettingsPageCategoryReference)
            {
                ISettingsPageCategoryReference selectedCategory = (ISettingsPageCategoryReference)selectedObject;
                Site.Host.ActiveSettingsPageCategory = selectedCategory;
            }
            if (selectedObject is ISettingsPageReference)
            {
                ISettingsPageReference selectedPage = (ISettingsPageReference)selectedObject;
                Site.Host.ActiveSettingsPage = selectedPage;
            }
        }

        public override object GetControl()
        {
            if (_control == null)
            {
                var control = new BlankSettingsPageView();
                control.Selected += _control_Selected;
                UpdateControl(Site, control);
                _control = control;
            }

            return _control;
        }

        public override bool HasDefaultSettings
        {
            get { return false; }
        }

        public override void ResetToDefaults()
        {
        }

        public override void Save()
        {
        }

        #region ISettingsPageSiteAware Members

        public ISettingsPageSite Site { get; set; }

        #endregion

        public override void Dispose()
        {
            // Only the event handler is removed. The view is released without being disposed, and
            // a later GetControl builds a new one.
            if (_control != null)
            {
                ((BlankSettingsPageView)_control).Selected -= _control_Selected;
                _control = null;
            }
        }
    }
}
