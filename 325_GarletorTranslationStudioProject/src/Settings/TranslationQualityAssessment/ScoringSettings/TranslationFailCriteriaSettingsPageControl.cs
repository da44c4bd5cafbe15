/*
 * Shows quality scores in a two-band grid, with main categories in band 0, their subcategories
 * nested in band 1, and one integer column per severity. The CategoriesList, Severities and Scores
 * properties must be set before BuildQualityScoringGrid runs, and that build fills any missing
 * category and severity pair with a new Score of 1. Grid edits flow through CellChange or
 * AfterCellUpdate into SetNewValue, which changes the matching Score in the shared Scores list.
 * UpdateSettings then copies every Score into TranslationQualityAssessmentSettings, stores it
 * through TQASettings and refreshes the other initialized pages of the same category.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Common.TranslationQualityAssessment;
using Garletor.TranslationStudio.ProjectManagement.Settings.TranslationQualityAssessment.Profiles;
using Garletor.Desktop.Platform.Settings;
using Garletor.ProjectApi.Settings;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.TranslationQualityAssessment.ScoringSettings
{
    public partial class TranslationFailCriteriaSettingsPageControl : UserControl
    {
        /// <summary>
        /// Number of bands that InitializeLayout configures: band 0 for main categories and band 1
        /// for subcategories, matching the two tables and the one relation built in
        /// CreateQualityScoringDataSet.
        /// </summary>
        private const int GridDeatpth = 2;
        /// <summary>
        /// Lower bound for every severity column; InitializeLayout and InitializeRow pair it with
        /// an upper bound of 999 and a three-digit mask.
        /// </summary>
        private const int MinTQATextScoreValue = 0;

        #region constructor

        public TranslationFailCriteriaSettingsPageControl()
        {
            InitializeComponent();
        }

        #endregion

        #region public methods

        /// <summary>
        /// CategoriesList and Severities must be non-null, because Any() is called on them. The
        /// grid is bound only when both lists have items; otherwise it is left unbound and shows
        /// the resource message.
        /// </summary>
        public void BuildQualityScoringGrid()
        {
            // Suspend Layout
            ultraGridQualityScoring.BeginInit();

            // bind grid to Quality Metrics data set
            if (CategoriesList.Any() && Severities.Any())
            {
                var dataSet = CreateQualityScoringDataSet();
                ultraGridQualityScoring.SetDataBinding(dataSet, null);
            }
            else
            {
                // The empty case styles the placeholder text as grey, 10 point and centred in both
                // directions.
                ultraGridQualityScoring.DisplayLayout.NoDataSourceMessageEnabled = DefaultableBoolean.True;
                ultraGridQualityScoring.DisplayLayout.NoDataSourceMessageAppearance.ForeColor = Color.Gray;
                ultraGridQualityScoring.DisplayLayout.NoDataSourceMessageAppearance.FontData.SizeInPoints = 10;
                ultraGridQualityScoring.DisplayLayout.NoDataSourceMessageAppearance.TextHAlign = HAlign.Center;
                ultraGridQualityScoring.DisplayLayout.NoDataSourceMessageAppearance.TextVAlign = VAlign.Middle;
                ultraGridQualityScoring.DisplayLayout.NoDataSourceMessageText = StringResources.TranslationQualityAssessment_Scoring_NoDataSource;
            }
            // Resume Layout
            ultraGridQualityScoring.EndInit();
        }

        #endregion

        #region private methods

        /// <summary>
        /// Both tables share one schema. Main rows are keyed by CategoryId, so a repeated main
        /// category Id throws when its row is added.
        /// </summary>
        private DataSet CreateQualityScoringDataSet()
        {
            //create a data set
            DataSet dataSet = new DataSet();

            //Add Main Categories into table
            DataTable tableMainCategories = CreateDataTable("MainCategories_Scoring");

            //Set the Unique Key
            var column = tableMainCategories.Columns.Cast<DataColumn>().Where(dataColumn => dataColumn.ColumnName == "CategoryId").First();
            // The parent side of the relation added below needs unique values, hence this primary
            // key.
            tableMainCategories.PrimaryKey = new DataColumn[] { column };

            //Add Sub Categories into table
            DataTable tableSubCategories = CreateDataTable("SubCategories_Scoring");

            //Add tables to data set
            dataSet.Tables.Add(tableMainCategories);
            dataSet.Tables.Add(tableSubCategories);

            // The relation is added only after both tables are filled, so every subcategory's
            // ParentId must equal some main row's CategoryId, or adding the relation fails.
            foreach (var item in CategoriesList)
            {
                // A category with no subcategories becomes an editable band-0 row that carries its
                // own scores.
                if (!item.SubCategories.Any())
                {
                    AddRowToDataTable(item.MainCategory, tableMainCategories);
                }
                else
                {
                    // A parent row holds only its id, an empty SubCategoryId and its name. Its
                    // severity cells stay DBNull, no Score is created for it, and InitializeRow
                    // hides those cells.
                    tableMainCategories.Rows.Add(new object[] { item.MainCategory.Id, Guid.Empty, item.MainCategory.Name });

                    foreach (var subItem in item.SubCategories)
                    {
                        AddRowToDataTable(subItem, tableSubCategories);
                    }
                }
            }
            //The Main categories’ Id and the sub categories’ ParentId are both the foreign key
            dataSet.Relations.Add("MainCategories_Scoring_SubCategories_Scoring", dataSet.Tables["MainCategories_Scoring"].Columns["CategoryId"], dataSet.Tables["SubCategories_Scoring"].Columns["CategoryId"]);

            return dataSet;
        }

        /// <summary>
        /// A top-level category (empty ParentId) stores its own Id in CategoryId. A subcategory
        /// stores ParentId there, which nests it under its parent through the relation, and keeps
        /// its own Id in SubCategoryId. Each severity cell takes the first matching Score. For a
        /// missing pair, a Score with Value 1 is appended to Scores. For example, with three
        /// severities and no stored scores, three Scores are added and the row shows 1, 1, 1.
        /// </summary>
        private void AddRowToDataTable(Category category, DataTable dataTable)
        {
            DataRow dataRow = dataTable.NewRow();
            if (category.ParentId == Guid.Empty)
            {
                dataRow["CategoryId"] = category.Id;
                dataRow["SubCategoryId"] = Guid.Empty;
            }
            else
            {
                dataRow["CategoryId"] = category.ParentId;
                dataRow["SubCategoryId"] = category.Id;
            }
            dataRow["Category"] = category.Name;
            foreach (var severity in Severities)
            {
                // Scores are matched on the category's own Id, which is the same key SetNewValue
                // later reads from SubCategoryId for child rows.
                var scoreList = Scores.Where(scor => scor.CategoryId == category.Id && scor.SeverityId == severity.Id).Select(scor => scor.Value);
                if (scoreList != null && scoreList.Any())
                {
                    dataRow[severity.Name] = scoreList.First();
                }
                else
                {
                    var scoreValue = new Score()
                    {
                        CategoryId = category.Id,
                        SeverityId = severity.Id,
                        Value = 1
                    };
                    Scores.Add(scoreValue);
                    dataRow[severity.Name] = 1;
                }
            }
            dataTable.Rows.Add(dataRow);
        }
        /// <summary>
        /// The two id columns stay in every table so that InitializeLayout can hide them and
        /// SetNewValue can read them back as cell text.
        /// </summary>
        private DataTable CreateDataTable(string tableName)
        {
            //create the main Table
            var dataTable = new DataTable(tableName);

            //create id column for table
            var column = new DataColumn("CategoryId", typeof(string));
            dataTable.Columns.Add(column);

            //create parentid for table
            column = new DataColumn("SubCategoryId", typeof(Guid));
            dataTable.Columns.Add(column);

            //create category column
            column = new DataColumn("Category", typeof(string)) { Caption = StringResources.TQASettingsScoreHeader_Category };
            dataTable.Columns.Add(column);

            // Severity names become column names, so two severities with the same name would throw
            // when the second column is added.
            foreach (var severity in Severities)
            {
                column = new DataColumn(severity.Name, typeof(int));
                dataTable.Columns.Add(column);
            }

            return dataTable;
        }

        #endregion

        #region Properties
        public TranslationQualityAssessmentSettings TranslationQualityAssessmentSettings { get; set; }
        public ISettingsPageSite SettingsPageSite { get; set; }
        public ISettingsBundle SettingsBundle { get; set; }
        public List<CategoryEntryItem> CategoriesList { get; set; }
        public List<Severity> Severities { get; set; }
        /// <summary>
        /// Scores is changed in place, both by AddRowToDataTable when it adds defaults and by
        /// SetNewValue when the user edits.
        /// </summary>
        public List<Score> Scores { get; set; }

        #endregion

        #region event handlers
        /// <summary>
        /// Pins the Category column in both bands and hides their id columns. Band 1 column headers
        /// are hidden, so child rows sit under the parent band's headers.
        /// </summary>
        private void ultraGridQualityScoring_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            e.Layout.UseFixedHeaders = true;
            e.Layout.Override.FixedHeaderIndicator = FixedHeaderIndicator.Button;

            for (var i = 0; i < GridDeatpth; i++)
            {
                e.Layout.Bands[i].Columns["CategoryId"].Hidden = true;
                e.Layout.Bands[i].Columns["SubCategoryId"].Hidden = true;
                e.Layout.Bands[i].Columns["Category"].Header.Fixed = true;
            }
            e.Layout.Bands[1].ColHeadersVisible = false;
            foreach (var severity in Severities)
            {
                // SetNewValue casts this Tag to Guid to find the severity of an edited cell.
                e.Layout.Bands[1].Columns[severity.Name].Tag = severity.Id;
                e.Layout.Bands[1].Columns[severity.Name].MaskInput = "nnn";
                e.Layout.Bands[1].Columns[severity.Name].MinValue = MinTQATextScoreValue;
                e.Layout.Bands[1].Columns[severity.Name].MaxValue = 999;
                e.Layout.Bands[1].Columns[severity.Name].Style = ColumnStyle.IntegerNonNegative;
                e.Layout.Bands[1].Columns[severity.Name].PromptChar = ' ';
                e.Layout.Bands[1].Columns[severity.Name].ButtonDisplayStyle = ButtonDisplayStyle.OnMouseEnter;
            }
            // The expansion indicator stays only on rows that turn out to have children, so leaf
            // main categories show no expander.
            e.Layout.Override.ExpansionIndicator = ShowExpansionIndicator.CheckOnExpand;
            //Set the spacing between the strows
            ultraGridQualityScoring.DisplayLayout.Override.TemplateAddRowSpacingBefore = 0;
            // Adds a gap of 5 after each template add-row and none before it.
            ultraGridQualityScoring.DisplayLayout.Override.TemplateAddRowSpacingAfter = 5;
            //Expand all the rows of the grid
            ultraGridQualityScoring.Rows.ExpandAll(true);
        }

        /// <summary>
        /// CellChange ignores blank text, so this handler is what turns a cleared cell into a
        /// stored 0.
        /// </summary>
        private void ultraGridQualityScoring_AfterCellUpdate(object sender, CellEventArgs e)
        {
            if (string.IsNullOrEmpty(e.Cell.Text.Trim()))
            {
                e.Cell.Value = 0;
                SetNewValue(e.Cell, 0);
            }
        }

        /// <summary>
        /// Runs on each keystroke, so every parsed value is stored and the settings are rewritten
        /// at once. Typing "12" stores 1 and then 12. Negative values are clamped to 0. Text that
        /// does not parse shows an error and stores nothing.
        /// </summary>
        private void ultraGridQualityScoring_CellChange(object sender, CellEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(e.Cell.Text)) return;
            if (int.TryParse(e.Cell.Text, out var val))
            {
                if (val < 0)
                {
                    e.Cell.Value = 0;
                    val = 0;
                }
                SetNewValue(e.Cell, val);
            }
            else
            {
                GlobalServices.MessageService.ShowError(StringResources.TranslationQualityAssessment_Scoring_CovertionError);
            }
        }
        /// <summary>
        /// The score key is the CategoryId text for a band-0 row and the SubCategoryId text for a
        /// child row, compared with Score.CategoryId.ToString(). Only the first match is updated.
        /// When nothing matches, no value changes, but UpdateSettings still runs.
        /// </summary>
        private void SetNewValue(UltraGridCell ultraGridCell, int newValue)
        {
            var rowId = ultraGridCell.Row.Cells["CategoryId"].Text;
            if (ultraGridCell.Row.HasParent())
            {
                rowId = ultraGridCell.Row.Cells["SubCategoryId"].Text;
            }
            var severityId = (Guid)ultraGridCell.Column.Tag;
            var scoreItems = Scores.Where(score => score.CategoryId.ToString() == rowId && score.SeverityId == severityId).ToList();

            if (scoreItems.Any())
            {
                var scoreItem = scoreItems.First();
                scoreItem.Value = newValue;
            }

            UpdateSettings();
        }

        /// <summary>
        /// Only band-0 rows need per-row handling, because band 1 columns are set up in
        /// InitializeLayout.
        /// </summary>
        private void ultraGridQualityScoring_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            if (e.Row.Band.Index != 0)
                return;

            // A parent row holds no score values, so the whole row is disabled and its score cells
            // are hidden.
            if (e.Row.HasChild())
            {
                // if the row has child it is different then default in this case disabled
                e.Row.Activation = Activation.Disabled;

                // disable the scores cells
                foreach (var severity in Severities)
                {
                    e.Row.Cells[severity.Name].Hidden = true;
                }
            }
            else
            {
                // make the category cell not enabled
                e.Row.Cells["Category"].Activation = Activation.Disabled;

                // add min max values and input control
                foreach (var severity in Severities)
                {
                    // Band-0 severity columns receive the same Tag and limits as band 1, because
                    // SetNewValue needs the Tag for edits on leaf main categories.
                    e.Row.Band.Columns[severity.Name].Tag = severity.Id;
                    e.Row.Band.Columns[severity.Name].MaskInput = "nnn";
                    e.Row.Band.Columns[severity.Name].MinValue = MinTQATextScoreValue;
                    e.Row.Band.Columns[severity.Name].MaxValue = 999;
                    e.Row.Band.Columns[severity.Name].Style = ColumnStyle.IntegerNonNegative;
                    e.Row.Band.Columns[severity.Name].PromptChar = ' ';
                    e.Row.Band.Columns[severity.Name].ButtonDisplayStyle = ButtonDisplayStyle.OnMouseEnter;
                }
            }
        }
        #endregion
        /// <summary>
        /// Replaces the settings' score list wholesale with a copy of every Score, including the
        /// default values of 1 added while the grid was built.
        /// </summary>
        private void BuildSettingsBundleInfoFromList()
        {
            var scoresList = new List<Garletor.ProjectApi.Settings.SettingTypes.AssessmentScoreItem>();
            Scores.ForEach(a => scoresList.Add(new Garletor.ProjectApi.Settings.SettingTypes.AssessmentScoreItem
            {
                CategoryId = a.CategoryId,
                ScoreValue = a.Value,
                SeverityId = a.SeverityId,
            }));
            TranslationQualityAssessmentSettings.Scores.Clear();
            TranslationQualityAssessmentSettings.Scores.AddRange(scoresList);
        }
        /// <summary>
        /// The settings are stored before the other pages refresh, so those pages read the new
        /// scores. This page's own reference is excluded, and only AbstractSettingsPage instances
        /// are refreshed.
        /// </summary>
        private void UpdateSettings()
        {
            BuildSettingsBundleInfoFromList();
            TQASettings.SetSettings(TranslationQualityAssessmentSettings);

            //Get all settings pages which are initialized
            var initializedSettingsPages = GetInitializedSettingsPages().Where(reference => reference != SettingsPageSite.Reference && reference.SettingsPage is AbstractSettingsPage);
            foreach (var initializedSettingsPage in initializedSettingsPages)
            {
                ((AbstractSettingsPage)initializedSettingsPage.SettingsPage).Refresh();
            }
        }
        /// <summary>
        /// Collects only pages under this page's own site category.
        /// </summary>
        protected List<ISettingsPageReference> GetInitializedSettingsPages()
        {
            var initializedSettingsPages = new List<ISettingsPageReference>();
            GetInitializedSettingsPages(SettingsPageSite.Category, initializedSettingsPages);
            return initializedSettingsPages;
        }
        private static void GetInitializedSettingsPages(ISettingsPageCategoryReference categoryReference, List<ISettingsPageReference> list)
        {
            // An uninitialized category contributes nothing, and within an initialized one only
            // initialized pages are collected.
            if (!categoryReference.IsInitialized) return;
            list.AddRange(categoryReference.SettingsPageCategory.SettingsPages.Where(settingsPageReference => settingsPageReference.IsInitialized));
        }
        public void SetUiModeForProject(Garletor.ProjectApi.IProject project)
        {
            // When IsLCProject is true, the grid forbids adding and editing. For a null or other
            // project, the grid's current settings are left as they are.
            if (project != null && project.IsLCProject)
            {
                ultraGridQualityScoring.DisplayLayout.Override.AllowAddNew = AllowAddNew.No;
                ultraGridQualityScoring.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.False;
            }
        }
    }
}
