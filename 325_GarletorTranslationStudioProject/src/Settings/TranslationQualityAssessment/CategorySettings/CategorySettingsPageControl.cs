/*
 * Shows quality-assessment categories as a two-level grid and lets the user add, edit and delete
 * them through a dialog. Categories is the working model: each entry is a main category with its
 * sub-categories. Every change edits that list, then UpdateSettings rebuilds the grid from it,
 * copies it into TranslationQualityAssessmentSettings, stores it through TQASettings and refreshes
 * the other open pages in the same settings category. Grid rows carry their model object in Tag,
 * and that is how the handlers tell main rows, sub rows and the add row apart.
 * TranslationQualityAssessmentSettings and SettingsPageSite must be assigned before the first
 * change, because UpdateSettings reads both.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinDataSource;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings;
using Garletor.ProjectApi.Settings.SettingTypes;
using Garletor.TranslationStudio.Common.TranslationQualityAssessment;
using Garletor.TranslationStudio.ProjectManagement.Settings.TranslationQualityAssessment.Profiles;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.TranslationQualityAssessment.CategorySettings
{
    internal partial class CategorySettingsPageControl : UserControl
    {
        /// <summary>
        /// Target of every save: its Categories list is cleared and refilled from the Categories
        /// property on each change, so it must not be null once the user edits anything.
        /// </summary>
        public TranslationQualityAssessmentSettings TranslationQualityAssessmentSettings { get; set; } 
        public Desktop.Platform.Settings.ISettingsPageSite SettingsPageSite { get; set; }
        public Core.Settings.ISettingsBundle SettingsBundle { get; set; }

        /// <summary>
        /// One entry per main category, in display order, each holding its own sub-categories. It
        /// is also passed to the edit dialog as ExistingCategories, so the dialog sees the live
        /// list.
        /// </summary>
        public List<CategoryEntryItem> Categories { get; set; } = new List<CategoryEntryItem>();

        /// <summary>
        /// Because Categories is still the empty default at this point, the closing UpdateGrid call
        /// only clears the data source rows.
        /// </summary>
        public CategorySettingsPageControl()
        {
            InitializeComponent();
            grid.InitializeTemplateAddRow += grid_InitializeTemplateAddRow;
            grid.InitializeLayout += grid_InitializeLayout;
            grid.ClickCell += grid_ClickCell;
            grid.DoubleClickRow += grid_DoubleClickRow;
            grid.KeyDown += grid_KeyDown;
            grid.GotFocus += grid_GotFocus;

            grid.DataSource = gridDataSource;
            grid.Dock = DockStyle.Fill;
            grid.DisplayLayout.Override.AllowDelete = DefaultableBoolean.False;
            // The four data source columns are re-keyed to the localized header texts in the order
            // Name, Abbreviation, Description, Hint, which is the same order
            // AddCategoryEntryItemToGrid uses for its value arrays.
            gridDataSource.Band.Columns[0].Key = StringResources.TQASettingsCategoryHeader_Name;
            gridDataSource.Band.Columns[1].Key = StringResources.TQASettingsCategoryHeader_Abbreviation;
            gridDataSource.Band.Columns[2].Key = StringResources.TQASettingsCategoryHeader_Description;
            gridDataSource.Band.Columns[3].Key = StringResources.TQASettingsCategoryHeader_Hint;

            UpdateGrid();            

        }


        #region Control Events
        
        /// <summary>
        /// The template add row only triggers the add dialog. Its Edit and Delete buttons are drawn
        /// at a locked 20 pixels but cannot be edited, and the row as a whole is disabled so
        /// nothing can be typed into it.
        /// </summary>
        private void grid_InitializeTemplateAddRow(object sender, InitializeTemplateAddRowEventArgs e)
        {
            e.TemplateAddRow.Cells["Edit"].CellDisplayStyle = CellDisplayStyle.FullEditorDisplay;
            e.TemplateAddRow.Cells["Edit"].Activation = Activation.NoEdit;
            e.TemplateAddRow.Cells["Edit"].Column.Width = 20;
            e.TemplateAddRow.Cells["Edit"].Column.LockedWidth = true;
            e.TemplateAddRow.Cells["Delete"].CellDisplayStyle = CellDisplayStyle.FullEditorDisplay;
            e.TemplateAddRow.Cells["Delete"].Activation = Activation.NoEdit;
            e.TemplateAddRow.Cells["Delete"].Column.Width = 20;
            e.TemplateAddRow.Cells["Delete"].Column.LockedWidth = true;
            e.TemplateAddRow.Activation = Activation.Disabled;
        }

        private void grid_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            e.Layout.Override.ExpansionIndicator = ShowExpansionIndicator.CheckOnExpand;
            grid.DisplayLayout.Override.AllowAddNew = AllowAddNew.TemplateOnBottom;
            grid.DisplayLayout.Override.TemplateAddRowSpacingBefore = 0;
            grid.DisplayLayout.Override.TemplateAddRowSpacingAfter = 5;
        }

        /// <summary>
        /// Dispatch depends on Tag. A tagged row is a real category, so only a click on its Edit or
        /// Delete cell does anything. An untagged row with no parent adds a main category. An
        /// untagged row under a parent adds a sub-category to that parent.
        /// </summary>
        private void grid_ClickCell(object sender, ClickCellEventArgs e)
        {
            var uiDataRow = e.Cell.Row.ListObject as UltraDataRow;
            if (uiDataRow == null)
            {
                return;
            }
            if (uiDataRow.Tag != null)
            {
                switch (e.Cell.Column.Key)
                {
                    case "Edit":
                        HandleEdit(uiDataRow);
                        break;
                    case "Delete":
                        HandleDelete(uiDataRow);
                        break;
                }
            }
            else if (uiDataRow.ParentRow == null && uiDataRow.Tag == null)
            {
                HandleAddCategory(null);
            }
            else if (uiDataRow.ParentRow != null && uiDataRow.Tag == null)
            {
                HandleAddCategory(uiDataRow.ParentRow);
            }
        }

        /// <summary>
        /// Double-clicking an add row does nothing, because HandleEdit returns early when Tag is
        /// null.
        /// </summary>
        private void grid_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
            var uiDataRow = e.Row.ListObject as UltraDataRow;
            if (uiDataRow == null)
            {
                return;
            }
            HandleEdit(uiDataRow);
        }

        /// <summary>
        /// Keyboard route that mirrors the click handling: Enter or F2 adds on an untagged row and
        /// edits otherwise. Delete or Backspace deletes only tagged rows.
        /// </summary>
        private void grid_KeyDown(object sender, KeyEventArgs e)
        {
            var uiDataRow = grid.ActiveRow?.ListObject as UltraDataRow;
            if (uiDataRow == null)
            {
                return;
            }
            switch (e.KeyCode)
            {
                case Keys.Enter:
                case Keys.F2:
                    {
                        if (uiDataRow.ParentRow == null && uiDataRow.Tag == null)
                        {
                            HandleAddCategory(null);
                        }
                        else if (uiDataRow.ParentRow != null && uiDataRow.Tag == null)
                        {
                            HandleAddCategory(uiDataRow.ParentRow);
                        }
                        else
                        {
                            HandleEdit(uiDataRow);
                        }
                        break;
                    }
                case Keys.Delete:
                case Keys.Back:
                    {
                        if (uiDataRow.Tag != null)
                        {
                            HandleDelete(uiDataRow);
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// With no rows, the template add row becomes active, so Enter or F2 can open the add
        /// dialog straight away through grid_KeyDown, which acts on ActiveRow.
        /// </summary>
        private void grid_GotFocus(object sender, EventArgs e)
        {
            if (gridDataSource.Rows.Count == 0)
            {
                grid.Rows.TemplateAddRow?.Activate();
            }
        }

        #endregion
        
        #region Add, Edit, Delete

        /// <summary>
        /// A null parentRow, or one whose Tag is not a CategoryEntryItem, gives a parent id of
        /// Guid.Empty, which the code treats as adding a main category. New categories start with
        /// CommentRequired set to true.
        /// </summary>
        private void HandleAddCategory(UltraDataRow parentRow)
        {
            var parentCategory = parentRow?.Tag as CategoryEntryItem;
            var addForm = new CategoryEditForm { OpeartionType = OperationType.Add, ExistingCategories = Categories, ParentCategoryId = parentCategory == null ? Guid.Empty : parentCategory.MainCategory.Id, CommentRequired = true };
            DialogResult dialogResult = addForm.ShowDialog();
            if (dialogResult == DialogResult.OK)
            {
                // InstantiateCategory assigns a fresh Guid. UpdateListsForAdd already rebuilds the
                // grid through UpdateSettings, so the UpdateGrid after it rebuilds a second time.
                var category = InstantiateCategory(addForm);
                UpdateListsForAdd(category);
                UpdateGrid();
                // When the dialog asks to add another, the dialog reopens under the same parent
                // row. This repeats until the user cancels or clears that option.
                if (addForm.AddAnotherCategory)
                {
                    HandleAddCategory(parentRow);
                }
            }
            else
            {
                UpdateGrid();
            }
        }

        /// <summary>
        /// GetCategoryForEdit returns the main category for a top-level row and the Category itself
        /// for a sub row. The dialog is filled from it, with AddAnotherCategory forced off.
        /// </summary>
        private void HandleEdit(UltraDataRow row)
        {

            if (row.Tag == null)
            {
                return;
            }
            var category = GetCategoryForEdit(row);
            var editForm = new CategoryEditForm { OpeartionType = OperationType.Edit, ExistingCategories = Categories, CategoryName = category.Name, CategoryAbbreviation = category.Abbreviation, ParentCategoryId = category.ParentId, CategoryDescription = category.Description, CommentRequired = category.CommentRequired, CommentHint = category.CommentHint, AddAnotherCategory = false, Id = category.Id };
            DialogResult dialogResult = editForm.ShowDialog();
            if (dialogResult == DialogResult.OK)
            {
                // The old parent id must be captured before UpdateCategory runs, because that call
                // overwrites ParentId with the value chosen in the dialog.
                var oldParentId = category.ParentId;
                var editedCategory = UpdateCategory(editForm, category);
                // If the parent is unchanged, the object was edited in place and only needs
                // saving. A changed parent also means moving it between lists, and in that path
                // UpdateListsForEdit saves once itself before the UpdateSettings below.
                if (editedCategory.ParentId != oldParentId)
                {
                    editedCategory.ParentId = editForm.ParentCategoryId;
                    UpdateListsForEdit(editedCategory, oldParentId);
                }
                UpdateSettings();
           }
        }

        /// <summary>
        /// Main and sub rows are told apart by Tag type. Removing a CategoryEntryItem also drops
        /// its sub-categories, since they live inside that entry.
        /// </summary>
        private void HandleDelete(UltraDataRow row)
        {
            if (row.Tag == null)
            {
                return;
            }
            var item = row.Tag as CategoryEntryItem;
            if (item != null)
            {
                if (GlobalServices.MessageService.AskYesNoQuestion(StringResources.CategorySettingsPageControl_DeleteMainCategoryQuestion) != Garletor.Platform.Interfaces.UI.Buttons.Yes)
                {
                    return;
                }
                Categories.Remove(item);
            }
            else
            {
                if (GlobalServices.MessageService.AskYesNoQuestion(StringResources.CategorySettingsPageControl_DeleteSubCategoryQuestion) != Garletor.Platform.Interfaces.UI.Buttons.Yes)
                {
                    return;
                }
                if (!(row.ParentRow.Tag is CategoryEntryItem parentCategoryEntryItem))
                {
                    return;
                }
                var category = row.Tag as Category;
                parentCategoryEntryItem.SubCategories.Remove(category);
                // When the last sub-category is removed, the main category's IsScoreReset is set
                // to true.
                if (parentCategoryEntryItem.SubCategories.Count == 0)
                {
                    parentCategoryEntryItem.MainCategory.IsScoreReset = true;
                }
            }
            
            UpdateSettings();
        }

        /// <summary>
        /// If ParentId is Guid.Empty, the category becomes a new main entry. Otherwise it goes
        /// under the entry whose main id matches ParentId. When no entry matches, nothing is added,
        /// but settings are still saved.
        /// </summary>
        private void UpdateListsForAdd(Category category)
        {
            if (category.ParentId == Guid.Empty)
            {
                if (category.ParentId == Guid.Empty)
                {
                    Categories.Add(new CategoryEntryItem(category));
                }
            }
            else
            {
                CategoryEntryItem itemToEdit = Categories.FirstOrDefault(ci => ci.MainCategory.Id == category.ParentId);
                itemToEdit?.SubCategories.Add(category);
            }
            UpdateSettings();
        }

        /// <summary>
        /// Moves an edited category to the list its new ParentId calls for. Example: sub-category S
        /// moves from parent A to the top level. S is not a main entry, so parentCategory is null.
        /// ParentId is Guid.Empty, so S is wrapped in a new entry and marked IsScoreReset.
        /// oldParentId is A, so S leaves A's sub-categories, and if A is left empty A is marked.
        /// The lookup for a new parent with id Guid.Empty then finds no entry.
        /// </summary>
        private void UpdateListsForEdit(Category category, Guid oldParentId)
        {
            // Finds the entry whose main category is this one, which exists only if the category
            // was a main category. SingleOrDefault throws if two entries share that id.
            var parentCategory = Categories.SingleOrDefault(ci => ci.MainCategory.Id == category.Id);
            category.IsScoreReset = false;
            // Turning a main category into a sub-category removes its entry, and any
            // sub-categories it held leave the list with it.
            if (oldParentId == Guid.Empty && parentCategory != null && oldParentId != category.ParentId)
            {
                Categories.Remove(parentCategory);
                category.IsScoreReset = true;
            }
            if (category.ParentId == Guid.Empty && parentCategory == null)
            {
                Categories.Add(new CategoryEntryItem(category));
                category.IsScoreReset = true;
            }
            // This holds unless the category was a main category and still is. A move between two
            // sub-category parents leaves IsScoreReset false.
            if ((oldParentId != Guid.Empty || oldParentId == Guid.Empty && category.ParentId != Guid.Empty))
            {
                var oldParent = Categories.FirstOrDefault(ci => ci.MainCategory.Id == oldParentId);
                if (oldParent != null)
                {
                    oldParent.SubCategories.Remove(category);
                    if (oldParent.SubCategories.Count == 0)
                    {
                        oldParent.MainCategory.IsScoreReset = true;
                    }
                }
                var newParent = Categories.FirstOrDefault(ci => ci.MainCategory.Id == category.ParentId);
                newParent?.SubCategories.Add(category);
            }
            UpdateSettings();
        }

        /// <summary>
        /// The new Guid is set before the form values are copied, and UpdateCategory never changes
        /// Id.
        /// </summary>
        private static Category InstantiateCategory(CategoryEditForm addForm)
        {
            var category = new Category { Id = Guid.NewGuid() };
            UpdateCategory(addForm, category);
            return category;
        }

        private static Category GetCategoryForEdit(UltraDataRow row)
        {
            Category category;
            if (row.Tag is CategoryEntryItem itemEntry)
            {
                category = itemEntry.MainCategory;
            }
            else
            {
                category = row.Tag as Category;
            }
            return category;
        }

        /// <summary>
        /// Copies every editable field, ParentId included, onto the given instance and returns that
        /// same instance rather than a copy.
        /// </summary>
        private static Category UpdateCategory(CategoryEditForm addForm, Category category)
        {
            category.Name = addForm.CategoryName;
            category.Abbreviation = addForm.CategoryAbbreviation;
            category.Description = addForm.CategoryDescription;
            category.CommentHint = addForm.CommentHint;
            category.CommentRequired = addForm.CommentRequired;
            category.ParentId = addForm.ParentCategoryId;
            return category;
        }

        #endregion
        
        
        #region Settings, DataSoruce, Grid Handling

        /// <summary>
        /// Rebuilds all rows from Categories. Only top-level rows get the Edit and Delete tooltips,
        /// because grid.Rows enumerates the first band.
        /// </summary>
        public void UpdateGrid()
        {
            gridDataSource.Rows.Clear();
            if (Categories.Any())
            {
                foreach (var ci in Categories)
                {
                    AddCategoryEntryItemToGrid(ci);
                }
                grid.Rows.ExpandAll(true);
                foreach (var row in grid.Rows)
                {
                    row.Cells["Edit"].ToolTipText = StringResources.SeveritySettingsPageControl_Edit;
                    row.Cells["Delete"].ToolTipText = StringResources.SeveritySettingsPageControl_Delete;
                }
            }
        }

        /// <summary>
        /// Child rows go into band 0 of the parent row. Tag holds the CategoryEntryItem for a main
        /// row and the Category for a child row, which is what the click, key and delete handlers
        /// rely on. Binding notifications are suspended around the adds.
        /// </summary>
        private void AddCategoryEntryItemToGrid(CategoryEntryItem item)
        {
            gridDataSource.SuspendBindingNotifications();
            var uiDataRow = gridDataSource.Rows.Add(new object[] { item.MainCategory.Name, item.MainCategory.Abbreviation, item.MainCategory.Description, item.MainCategory.CommentHint });
            uiDataRow.Tag = item;
            if (item.SubCategories != null && item.SubCategories.Count > 0)
            {
                var childRows = uiDataRow.GetChildRows(0);
                foreach (var childItem in item.SubCategories)
                {
                    var uiChildDataRow = childRows.Add(new object[] { childItem.Name, childItem.Abbreviation, childItem.Description, childItem.CommentHint });
                    uiChildDataRow.Tag = childItem;
                }
            }
            gridDataSource.ResumeBindingNotifications(true);
        }


        /// <summary>
        /// Converts the model into configuration items. IsScoreReset is not copied, and a main
        /// category's ParentId is not copied either. A null SubCategories list leaves the item's
        /// SubCategories unset, while an empty list gives an empty one.
        /// </summary>
        private void BuildSettingsBundelInfoFromList()
        {
            IList<AssessmentCategoryConfigurationItem> categoryConfigurationItems = new List<AssessmentCategoryConfigurationItem>();
            foreach (var item in Categories)
            {
                var categoryItem = new AssessmentCategoryConfigurationItem
                {
                    Abbreviation = item.MainCategory.Abbreviation,
                    CommentHint = item.MainCategory.CommentHint,
                    CommentRequired = item.MainCategory.CommentRequired,
                    Description = item.MainCategory.Description,
                    Id = item.MainCategory.Id,
                    Name = item.MainCategory.Name
                };

                if (item.SubCategories != null)
                {
                    categoryItem.SubCategories = new List<AssessmentSubCategoryConfigurationItem>();
                    item.SubCategories.ToList().ForEach(a => categoryItem.SubCategories.Add(new AssessmentSubCategoryConfigurationItem
                    {
                        Abbreviation = a.Abbreviation,
                        CommentHint = a.CommentHint,
                        CommentRequired = a.CommentRequired,
                        Description = a.Description,
                        Id = a.Id,
                        Name = a.Name,
                        ParentId = a.ParentId,
                    }));
                }
                categoryConfigurationItems.Add(categoryItem);
            }
            // The settings list is replaced wholesale, so its order follows Categories.
            TranslationQualityAssessmentSettings.Categories.Clear();
            TranslationQualityAssessmentSettings.Categories.AddRange(categoryConfigurationItems);
        }

        /// <summary>
        /// Order matters: the grid and the settings object are rebuilt before SetSettings stores
        /// them, and only then are the other pages refreshed so they read the new values. This
        /// page's own reference is skipped, since its grid is already current.
        /// </summary>
        private void UpdateSettings()
        {
            UpdateGrid();
            BuildSettingsBundelInfoFromList();
            TQASettings.SetSettings(TranslationQualityAssessmentSettings);
            
            var initializedSettingsPages = GetInitializedSettingsPages();
            foreach (var initializedSettingsPage in initializedSettingsPages)
            {
                if (initializedSettingsPage != SettingsPageSite.Reference)
                {
                    var settingsPage = initializedSettingsPage.SettingsPage as Core.Settings.AbstractSettingsPage;
                    settingsPage?.Refresh();
                }
            }
        }

        protected List<Desktop.Platform.Settings.ISettingsPageReference> GetInitializedSettingsPages()
        {
            var list = new List<Desktop.Platform.Settings.ISettingsPageReference>();
            GetInitializedSettingsPages(SettingsPageSite.Category, list);
            return list;
        }

        /// <summary>
        /// Returns nothing unless the category itself is initialized, and then only the pages that
        /// are already initialized, so pages not yet opened are not refreshed.
        /// </summary>
        private void GetInitializedSettingsPages(Desktop.Platform.Settings.ISettingsPageCategoryReference categoryReference, List<Desktop.Platform.Settings.ISettingsPageReference> list)
        {
            if (categoryReference.IsInitialized)
            {
                foreach (var settingsPageReference in categoryReference.SettingsPageCategory.SettingsPages)
                {
                    if (settingsPageReference.IsInitialized)
                    {
                        list.Add(settingsPageReference);
                    }
                }
            }
        }
        /// <summary>
        /// For a project whose IsLCProject is true, the grid becomes view-only: no add row, a
        /// read-only data source, and the click, double-click and key handlers unhooked so no
        /// dialog can open. A null project leaves the page editable. Calling this twice is
        /// harmless, because removing a handler that is not attached has no effect.
        /// </summary>
        public void SetUiModeForProject(IProject project)
        {
            if (project != null && project.IsLCProject)
            {
                grid.DisplayLayout.Override.AllowAddNew = AllowAddNew.No;

                gridDataSource.ReadOnly = true;
                grid.ClickCell -= grid_ClickCell;
                grid.DoubleClickRow -= grid_DoubleClickRow;
                grid.KeyDown -= grid_KeyDown;
            }
        }
        #endregion
    }
}
