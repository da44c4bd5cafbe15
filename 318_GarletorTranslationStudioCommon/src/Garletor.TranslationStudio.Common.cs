/*
 * Gathers small desktop helpers for the translation studio: a wrapper that puts the static
 * folder-selection dialog behind an interface, quality-assessment metrics whose identity is their
 * text value compared without regard to case, extension checks on manual tasks, comparers used to
 * sort data-list columns, and two wizards that build their page sequence. The metrics share one
 * equality rule in the base class, which the derived types reuse. The batch-processing wizard ties
 * project server synchronization to the wizard's end. Its auto-disposing subclass then releases
 * the wizard once it finishes or is cancelled.
 */
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoryAutomation.API;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
namespace Garletor.TranslationStudio.Common
{
/// <summary>
/// Forwards to the static call so code that depends on the interface can be given a different
/// implementation.
/// </summary>
public class CommonPathsWrapper : ICommonPathsWrapper
{
    public string ShowFolderSelectionDialog(string recentLocation, string title)
    {
        return CommonPaths.ShowFolderSelectionDialog(recentLocation, title);
    }
}
}
namespace Garletor.TranslationStudio.Common
{
public interface ICommonPathsWrapper
{
    string ShowFolderSelectionDialog(string recentLocation, string title);
}
}
namespace Garletor.TranslationStudio.Common.TranslationQualityAssessment
{
internal class CategoryMetric : Metric
{
    /// <summary>
    /// Defaults to true through the field initializer, and takes no part in equality.
    /// </summary>
    public bool CommentRequired
    {
        get
        {
            return _commentRequired;
        }
        set
        {
            _commentRequired = value;
        }
    }
    /// <summary>
    /// Uses the value-only rule from the base class, so a null argument gives false.
    /// </summary>
    public bool Equals(CategoryMetric other)
    {
        return Equals((IMetric)other);
    }
    private bool _commentRequired = true;
}
}
namespace Garletor.TranslationStudio.Common.TranslationQualityAssessment
{
public interface IMetric : IEquatable<IMetric>
{
    string Value { get; set; }
}
}
namespace Garletor.TranslationStudio.Common.TranslationQualityAssessment
{
public class Metric : IMetric, IEquatable<IMetric>
{
    public string Value { get; set; }
    /// <summary>
    /// Two metrics are equal when their values match under current-culture case-insensitive
    /// comparison, so "Minor" equals "MINOR". Two null values also compare as equal, since
    /// string.Compare treats them as the same.
    /// </summary>
    public bool Equals(IMetric other)
    {
        if (other == null)
        {
            return false;
        }
        return string.Compare(Value, other.Value, StringComparison.CurrentCultureIgnoreCase) == 0;
    }
    /// <summary>
    /// Only objects of type Metric or a subclass can be equal here; any other IMetric
    /// implementation gives false through this overload.
    /// </summary>
    public override bool Equals(object obj)
    {
        var o = obj as Metric;
        return o != null && Equals((IMetric)o);
    }
    /// <summary>
    /// This hash ignores case under the current culture, as Equals does, so "Minor" and "minor"
    /// compare equal and hash alike in a dictionary or set.
    /// </summary>
    public override int GetHashCode()
    {
        // A null value hashes to 0, matching the case where two null values compare equal.
        if (Value == null)
        {
            return 0;
        }
        return StringComparer.CurrentCultureIgnoreCase.GetHashCode(Value);
    }
}
}
namespace Garletor.TranslationStudio.Common.TranslationQualityAssessment
{
/// <summary>
/// Score defaults to 1 but is not part of equality, so severities with the same name and different
/// scores compare equal.
/// </summary>
internal class SeverityMetric : Metric, IEquatable<SeverityMetric>
{
    public SeverityMetric()
    {
        Score = 1;
    }
    public int Score { get; set; }
    public bool Equals(SeverityMetric other)
    {
        return Equals((IMetric)other);
    }
}
}
namespace Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoryAutomation.UI
{
public class TranslationMemoryAutomationWizard : AbstractWizard<ITranslationMemoryAutomationData>
{
    private readonly IPageResources _pageResources;
    /// <summary>
    /// Title and icon come from the supplied page resources rather than fixed resources, so the
    /// same wizard can be reused with different text.
    /// </summary>
    public TranslationMemoryAutomationWizard(ITranslationMemoryAutomationData data, IPageResources pageResources, IWizardForm<ITranslationMemoryAutomationData> wizardForm)
        : base("TranslationMemoryAutomation_TranslationMemoryAutomationWizard", data, wizardForm, null)
    {
        _pageResources = pageResources;
        Title = _pageResources.WindowTitle;
        TitleIcon = _pageResources.WindowIcon;
    }
    /// <summary>
    /// Adds exactly one page, backed by the job page type, with help topic and texts from the page
    /// resources.
    /// </summary>
    protected override void AddWizardPages()
    {
        AddWizardPage(new WizardPageReference<ITranslationMemoryAutomationData, TranslationMemoryAutomationJobWizardPage>("TranslationMemoryAutomation_UpgradeTranslationMemoryLocationWizardPage",
            _pageResources.PageTitle, _pageResources.PageDescription, _pageResources.PageIcon, "TranslationMemoryAutomation_TranslationMemoryAutomationSupport"));
    }
}
}
namespace Garletor.TranslationStudio.Common.Tasks
{
public static class IManualTaskExtensions
{
    /// <summary>
    /// True only if the task has at least one file and its first file's project file id matches; a
    /// null or empty file list gives false.
    /// </summary>
    public static bool IsFirstTaskFile(this IManualTask manualTask, Guid fileId)
    {
        return manualTask.Files != null && manualTask.Files.Any() && manualTask.Files.First().ProjectFile.Guid == fileId;
    }
    public static bool IsTaskAssignedToUser(this IManualTask manualTask, string currentUserId)
    {
        // The null check on UserId keeps a null currentUserId from matching an unset assignee.
        return manualTask.AssignedTo != null && manualTask.AssignedTo.UserId != null && manualTask.AssignedTo.UserId == currentUserId;
    }
    /// <summary>
    /// Compares the two ids passed in; the task only adds the condition that it has at least one
    /// file.
    /// </summary>
    public static bool IsTaskCreatedByCurrentUser(this IManualTask manualTask, string currentUserId, string createdById)
    {
        return manualTask.Files != null && manualTask.Files.Any() && currentUserId == createdById;
    }
}
}
namespace Garletor.TranslationStudio.Common.Files.DataListHelpers
{
/// <summary>
/// Orders items by the position of their combined confirmation level in Enum.GetValues, which is
/// sorted by the underlying enum value. Null items sort first.
/// </summary>
public class ConfirmationLevelComparer : IComparer<object>
{
    public int Compare(object x, object y)
    {
        // A null casts to null without error, so the null checks below still apply. A non-null
        // object that does not implement the interface throws InvalidCastException here.
        var firstConfirmationProps = (IConfirmationStatistics)x;
        var secondConfirmationProps = (IConfirmationStatistics)y;

        if (x == null && y == null)
        {
            return 0;
        }
        if (x == null)
        {
            return -1;
        }
        if (y == null)
        {
            return 1;
        }
        var values = Enum.GetValues(typeof(CombinedConfirmationLevel));
        // A level not defined in the enum gives index -1 and sorts before all defined levels; for
        // example, indexes 0 and 2 return -1.
        var firstIndex = Array.IndexOf(values, firstConfirmationProps.CombinedConfirmationLevel);
        var secondIndex = Array.IndexOf(values, secondConfirmationProps.CombinedConfirmationLevel);
        if (firstIndex != secondIndex)
        {
            return firstIndex < secondIndex ? -1 : 1;
        }
        return 0;
    }
}
public class LanguageComparer : IComparer<object>
{
    public int Compare(object x, object y)
    {
        // Sorts by the text of each object, using the default comparer's culture-sensitive string
        // comparison.
        return Comparer.Default.Compare(x.ToString(), y.ToString());
    }
}
}
namespace Garletor.TranslationStudio.Common.BatchProcessing
{
public class BatchProcessingWizard : AbstractWizard<IBatchProcessingWizardData>
{
    public BatchProcessingWizard(IBatchProcessingWizardData data, IWizardForm<IBatchProcessingWizardData> wizardForm)
     : base("BatchProcessingWizard", data, wizardForm, null)
    {
        Title = StringResources.BatchProcessingWizard_Title;
        TitleIcon = ImageResources.BatchProcessing;
        // Resuming synchronization is wired up only for a published project whose logon neither
        // failed nor was cancelled and had no server error. In other cases the wizard leaves the
        // synchronization thread alone.
        if (data.Project.IsPublished && !data.LogonCancelled && !data.LogonFailed && !data.ServerConnectionError)
        {
            Canceled += WizardFinishedOrCancelled;
            Finished += WizardFinishedOrCancelled;
        }
    }

    /// <summary>
    /// Runs on both finish and cancel, so synchronization resumes however the wizard closes.
    /// </summary>
    private void WizardFinishedOrCancelled(object sender, EventArgs e)
    {
        ((IProjectConfiguration)Data.Project).ProjectsProvider.CommuteServerManager.ResumeSynchronizationThread();
    }

    protected override void AddWizardPages()
    {
        AddWizardPage(new WizardPageReference<IBatchProcessingWizardData, TaskTemplateWizardPage>("BatchProcessingWizard_TaskTemplatePage", StringResources.BatchProcessingWizard_TaskTemplatePage_Name,
            StringResources.BatchProcessingWizard_TaskTemplatePage_Description, ImageResources.BatchProcessing, "Batch_Processing_Wizard_Tasks"));

        AddWizardPage(new WizardPageReference<IBatchProcessingWizardData, FilesWizardPage>("BatchProcessingWizard_FilesWizardPage", StringResources.BatchProcessingWizard_FilesWizardPage_Name,
                    StringResources.BatchProcessingWizard_FilesWizardPage_Description, ImageResources.BatchProcessing, "Batch_Processing_Wizard_Files"));

        // The perfect-match page is added only when the license allows it. The remaining pages
        // keep their relative order either way.
        if (LicenseUtils.AllowPerfectMatch)
        {
            AddWizardPage(new WizardPageReference<IBatchProcessingWizardData, BilingualFilesWizardPage>("BatchProcessingWizard_PerfectMatchSettingsPage", 
                StringResources.BatchProcessingWizard_PerfectMatchPage_Name,  StringResources.BatchProcessingWizard_PerfectMatchPage_Description, ImageResources.BatchProcessing,
                "Batch_Processing_Wizard_PerfectMatch"));
        }
        
        AddWizardPage(new WizardPageReference<IBatchProcessingWizardData, UpdateFromExternalReviewWizardPage>("BatchProcessingWizard_ImportFromExternalReviewSettingsPage", StringResources.BatchProcessingWizard_ExternalReviewPage_Name,
            StringResources.BatchProcessingWizard_ExternalReviewPage_Description, ImageResources.BatchProcessing, "Batch_Processing_Import_From_Review"));

        AddWizardPage(new WizardPageReference<IBatchProcessingWizardData, RetrofitWizardPage>("BatchProcessingWizard_Retrofit", StringResources.BatchProcessingWizard_RetrofitPage_Name,
            StringResources.BatchProcessingWizard_RetrofitPage_Description, ImageResources.BatchProcessing, "Batch_Processing_Retrofit"));

        AddWizardPage(new WizardPageReference<IBatchProcessingWizardData, SettingsWizardPage>("BatchProcessingWizard_TaskSettingsPage", StringResources.BatchProcessingWizard_TaskSettingsPage_Name,
            StringResources.BatchProcessingWizard_TaskSettingsPage_Description, ImageResources.BatchProcessing, "Batch_Processing_Wizard_Settings"));

        // The final page comes last, after the settings page.
        AddWizardPage(new WizardPageReference<IBatchProcessingWizardData, FinalPage>("BatchProcessingWizard_FinalPage", StringResources.BatchProcessingWizard_FinalPage_Name,
            StringResources.BatchProcessingWizard_FinalPage_Description, ImageResources.BatchProcessing, "Batch_Processing_Wizard_Performing_Tasks"));
    }
}
}
namespace Garletor.TranslationStudio.Common.BatchProcessing
{
public class AutoDisposingBatchProcessingWizard : BatchProcessingWizard
{
    public AutoDisposingBatchProcessingWizard(IBatchProcessingWizardData data, IWizardForm<IBatchProcessingWizardData> wizardForm) :
        base(data, wizardForm)
    {
        // These handlers are added after the base constructor's handlers, and event handlers run
        // in subscription order. So synchronization resumes before the wizard is disposed.
        Finished += AutoDisposingBatchProcessingWizardFinished;
        Canceled += AutoDisposingBatchProcessingWizardCanceled;
    }

    private void AutoDisposingBatchProcessingWizardFinished(object sender, EventArgs eventArgs)
    {
        Dispose();
    }

    private void AutoDisposingBatchProcessingWizardCanceled(object sender, EventArgs eventArgs)
    {
        Dispose();
    }
}
}
