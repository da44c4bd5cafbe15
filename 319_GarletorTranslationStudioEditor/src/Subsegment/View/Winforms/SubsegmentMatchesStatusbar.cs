/*
 * Shows details of the selected subsegment match in a hosted WPF status bar by binding a
 * TranslationUnitInformation object as its DataContext. A match that has a search result supplies
 * the provider name and image, a last-modified date and user, and a tooltip built from the unit's
 * system fields. A null match, or one without a search result, binds an empty object, which clears
 * the display. The date and user helpers both prefer the change fields and fall back to the
 * creation fields.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Garletor.Desktop.Platform;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.TranslationStudio.Editor.Subsegment.ViewModel;

namespace Garletor.TranslationStudio.Editor.Subsegment.View.Winforms
{
    public partial class SubsegmentMatchesStatusbar : UserControl
    {       
        public SubsegmentMatchesStatusbar()
        {
            InitializeComponent();
        }

        public void AddResults(SubSegmentMatchViewModel viewModel)
        {
            // A new object is created on every call, so an empty result never keeps values from
            // the previous match.
            var translationUnitInformation = new TranslationUnitInformation();
            if (viewModel != null && viewModel.SearchResult != null)
            {                
                // Computed once, so the displayed name and the tooltip always agree.
                var providerName = GetProviderName(viewModel.SearchResult.MemoryTranslationUnit.FieldValues, viewModel.ProviderName);
                
                translationUnitInformation.ProviderImage = viewModel.ProviderImage;
                translationUnitInformation.ProviderName = providerName;
                translationUnitInformation.ChangeDate = GetSystemDateDisplay(viewModel.SearchResult.MemoryTranslationUnit.SystemFields);
                translationUnitInformation.ChangeUser = GetSystemUserDisplay(viewModel.SearchResult.MemoryTranslationUnit.SystemFields);
                translationUnitInformation.StatusbarTooltip =
                    GetSearchResultToolTip(viewModel.SearchResult.MemoryTranslationUnit.SystemFields, providerName);
            }
            subsegmentMatchesStatusbarContentControl.DataContext = translationUnitInformation;
        }

        public string GetProviderName(FieldValues fieldValues, string providerName)
        {
            if (fieldValues != null && fieldValues.Any())
            {
                // The first "TranslationResourceID" field overrides the view model's provider
                // name, and the cast expects that field to be a SingleStringFieldValue. When no
                // field matches, FirstOrDefault returns null and the fallback is used.
                var fv = (SingleStringFieldValue)fieldValues.FirstOrDefault(n => n.Name == "TranslationResourceID");
                if (fv != null)
                {
                    return fv.Value;
                }
            }
            return providerName;
        }

        private static string GetSearchResultToolTip(SystemFields fields, string providerName)
        {
            var formatString = StringResources.SubsegmentStatusBar_ToolTip;
            // Argument order: provider, change date, change user, use date, use user, use count,
            // creation date, creation user. Each date appears only when its user is non-empty;
            // otherwise the Never text is shown. Each user slot shows the display name if set,
            // then the raw user, and the NA text when the user is empty.
            return string.Format(formatString,                
                providerName,
                !string.IsNullOrEmpty(fields.ChangeUser) ? DateTimeUtil.DateTimeToString(fields.ChangeDate.ToLocalTime()) : StringResources.SubsegmentStatusBar_ToolTip_Never,
                string.IsNullOrEmpty(fields.ChangeUser) ? StringResources.SubsegmentStatusBar_ToolTip_NA : fields.ChangeDisplayUsername ?? fields.ChangeUser,
                !string.IsNullOrEmpty(fields.UseUser) ? DateTimeUtil.DateTimeToString(fields.UseDate.ToLocalTime()) : StringResources.SubsegmentStatusBar_ToolTip_Never,
                string.IsNullOrEmpty(fields.UseUser) ? StringResources.SubsegmentStatusBar_ToolTip_NA : fields.UseDisplayUsername ?? fields.UseUser,
                fields.UseCount,
                !string.IsNullOrEmpty(fields.CreationUser) ? DateTimeUtil.DateTimeToString(fields.CreationDate.ToLocalTime()) : StringResources.SubsegmentStatusBar_ToolTip_Never,
                string.IsNullOrEmpty(fields.CreationUser) ? StringResources.SubsegmentStatusBar_ToolTip_NA : fields.CreationDisplayUsername ?? fields.CreationUser);
        }

        private static string GetSystemDateDisplay(SystemFields systemFields)
        {
            if (systemFields == null)
            {
                return string.Empty;
            }
            // A change counts as recorded when either its date is not MinValue or its user is
            // non-null. For example, with the change date at MinValue, the change user null, and a
            // creation user set, the creation date is shown.
            if (systemFields.ChangeDate != DateTime.MinValue || systemFields.ChangeUser != null)
            {
                return DateTimeUtil.DateTimeToString(systemFields.ChangeDate.ToLocalTime());
            }
            if (systemFields.CreationDate != DateTime.MinValue || systemFields.CreationUser != null)
            {
                return DateTimeUtil.DateTimeToString(systemFields.CreationDate.ToLocalTime());
            }
            return string.Empty;
        }

        private static string GetSystemUserDisplay(SystemFields systemFields)
        {
            if (systemFields == null)
            {
                return string.Empty;
            }
            if (systemFields.ChangeDate != DateTime.MinValue || systemFields.ChangeUser != null)
            {
                // Can return null when a change date is set but both user values are null.
                return systemFields.ChangeDisplayUsername ?? systemFields.ChangeUser;
            }
            if (systemFields.CreationDate != DateTime.MinValue || systemFields.CreationUser != null)
            {
                return systemFields.CreationDisplayUsername ?? systemFields.CreationUser;
            }
            return string.Empty;
        }
    }
}
