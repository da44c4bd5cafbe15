using System;
using System.Collections.Generic;
using Garletor.ProjectAutomation.FileBased;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.Desktop.IntegrationApi.Jobs;
using Garletor.Desktop.IntegrationApi.Wizard;

namespace Garletor.TranslationStudioAutomation.IntegrationApi.Events
{
    /// <summary>
    /// Event object raised when attempting to add a file descriptor exception.
    /// Returns the file descriptor id and the object that has raised the exception.
    /// </summary>
    public class AddFileDescriptorExceptionNotificationEvent
    {
           /// <summary>
           /// Both properties are get-only, so these values cannot change after construction.
           /// </summary>
           public AddFileDescriptorExceptionNotificationEvent(string exemptedFileDescriptorId, object sender)
           {
               ExemptedFileDescriptorId  = exemptedFileDescriptorId;
               Sender  = sender;
           }
           

        /// <summary>
        /// Gets the exempted file descriptor id.
        /// </summary>
        public string ExemptedFileDescriptorId { get; }

        /// <summary>
        /// Gets the object that raised the exception.
        /// </summary>
        public object Sender { get; }

    }

    /// <summary>
    /// Event object raised when the user changes the project source content settings.
    /// For more info see Garletor.TranslationStudioAutomation.IntegrationApi.FileBasedExtensions.FileBasedStudioCustomizationController.FileBasedProjectBase.AllowSourceContentEditing
    /// Returns the project, the allowSourceEdit flag and the allowMergeAcrossParagraphs flag.
    /// </summary>
    public class ChangeSourceContentSettingsEvent
    {
        /// <summary>
        /// Each longer overload chains to the shorter one. Flags that are not passed stay false, so
        /// AllowMergeAcrossParagraphs and EnableIcuTokenization are false unless given. All
        /// properties are settable, so a handler can change them after the event is raised.
        /// </summary>
        public ChangeSourceContentSettingsEvent(Garletor.ProjectAutomation.FileBased.FileBasedProject project, bool allowSourceEditing)
        {
            this.Project  = project;
            this.AllowSourceEditing  = allowSourceEditing;
        }
        public ChangeSourceContentSettingsEvent(Garletor.ProjectAutomation.FileBased.FileBasedProject project, bool allowSourceEditing, bool allowMergeAcrossParagraphs) : this(project, allowSourceEditing)
        {
            this.AllowMergeAcrossParagraphs  = allowMergeAcrossParagraphs;
        }
        public ChangeSourceContentSettingsEvent(Garletor.ProjectAutomation.FileBased.FileBasedProject project, bool allowSourceEditing, bool allowMergeAcrossParagraphs, bool enableIcuTokenization) : this(project, allowSourceEditing, allowMergeAcrossParagraphs)
        {
            this.EnableIcuTokenization  = enableIcuTokenization;
        }
        public Garletor.ProjectAutomation.FileBased.FileBasedProject Project { get; set; }
        public bool AllowSourceEditing { get; set; }
        public bool AllowMergeAcrossParagraphs { get; set; }
        public bool EnableIcuTokenization { get; set; }

    }

    /// <summary>
    /// Event object raised when comments have been added, deleted or changed in the current document.
    /// Contains the event type, scope and the affected comments.
    /// </summary>
    public class CommentsChangedEvent
    {
        /// <summary>
        /// The sequence is stored as passed. A deferred query would run again each time a handler
        /// enumerates Comments.
        /// </summary>
        public CommentsChangedEvent(CommentsChangedEvent.CommentEventType eventType, CommentsChangedEvent.CommentScope scope, System.Collections.Generic.IEnumerable<IComment> comments)
        {
            this.EventType  = eventType;
            this.Scope  = scope;
            this.Comments  = comments;
        }
        /// <summary>
        /// Defines the type of change.
        /// - Added comment
        /// - Deleted comment
        /// - A comment was changed
        /// </summary>
        public enum CommentEventType
        {
            /// <summary>
            /// Defines a new comment
            /// </summary>
            Added,
            /// <summary>
            /// Defines when a comment was deleted
            /// </summary>
            Deleted,
            /// <summary>
            /// Defines comment change
            /// </summary>
            Changed
        }
        /// <summary>
        /// Defines the level of the comment in the content of the file
        /// </summary>
        public enum CommentScope
        {

            /// <summary>
            /// Comment is outside on the document
            /// </summary>
            Unknown,
            /// <summary>
            /// Comment is relative to the file
            /// </summary>
            File,
            /// <summary>
            /// Comment is relative to the paragraph
            /// </summary>
            Paragraph,
            /// <summary>
            /// Comment is relative to the segment
            /// </summary>
            Segment,
            /// <summary>
            /// Comment is relative to the range
            /// </summary>
            Range
        }
        public CommentsChangedEvent.CommentEventType EventType { get; }
        /// <summary>
        /// Unknown is the zero value of the enum, so a default CommentScope reads as Unknown.
        /// </summary>
        public CommentsChangedEvent.CommentScope Scope { get; }
        public System.Collections.Generic.IEnumerable<IComment> Comments { get; }

    }



    /// <summary>
    /// Defines the event object for creating return packages.
    /// This event will trigger the create return package wizard and use the default implementation to handle its logic.
    /// Contains the project id, job (progress job object) and the wizard pages.
    /// </summary>
    public class CreateReturnPackageEvent
    {
        /// <summary>
        /// These overloads do not chain; each one assigns its own fields. FirstPages and LastPages
        /// stay null here, TaskId stays Guid.Empty and ProjectFiles stays null.
        /// </summary>
        public CreateReturnPackageEvent(string projectId, Garletor.Desktop.IntegrationApi.Jobs.IExternalJobWithProgress job)
        {
            this.ProjectId  = projectId;
            this.Job  = job;
        }
        public CreateReturnPackageEvent(string projectId, Garletor.Desktop.IntegrationApi.Jobs.IExternalJobWithProgress job, System.Collections.Generic.IList<Garletor.Desktop.IntegrationApi.Wizard.StudioWizardPage> firstPages, System.Collections.Generic.IList<Garletor.Desktop.IntegrationApi.Wizard.StudioWizardPage> lastPages)
        {
            this.ProjectId  = projectId;
            this.Job  = job;
            this.FirstPages  = firstPages;
            this.LastPages  = lastPages;
        }
        /// <summary>
        /// This is the only overload that sets TaskId, and it leaves ProjectFiles null.
        /// </summary>
        public CreateReturnPackageEvent(string projectId, System.Guid taskId, Garletor.Desktop.IntegrationApi.Jobs.IExternalJobWithProgress job, System.Collections.Generic.IList<Garletor.Desktop.IntegrationApi.Wizard.StudioWizardPage> firstPages, System.Collections.Generic.IList<Garletor.Desktop.IntegrationApi.Wizard.StudioWizardPage> lastPages)
        {
            this.ProjectId  = projectId;
            this.Job  = job;
            this.FirstPages  = firstPages;
            this.LastPages  = lastPages;
            this.TaskId = taskId;
        }
        /// <summary>
        /// This sets ProjectFiles but not TaskId, which stays Guid.Empty. No overload sets both.
        /// </summary>
        public CreateReturnPackageEvent(string projectId, System.Collections.Generic.IList<System.Guid> files, Garletor.Desktop.IntegrationApi.Jobs.IExternalJobWithProgress job, System.Collections.Generic.IList<Garletor.Desktop.IntegrationApi.Wizard.StudioWizardPage> firstPages, System.Collections.Generic.IList<Garletor.Desktop.IntegrationApi.Wizard.StudioWizardPage> lastPages)
        {
            this.ProjectId  = projectId;
            this.Job  = job;
            this.FirstPages  = firstPages;
            this.LastPages  = lastPages;
            this.ProjectFiles  = files;
        }
        public string ProjectId { get; }
        public Garletor.Desktop.IntegrationApi.Jobs.IExternalJobWithProgress Job { get; }
        /// <summary>
        /// Gets the first pages of the wizard.
        /// </summary>
        public System.Collections.Generic.IList<Garletor.Desktop.IntegrationApi.Wizard.StudioWizardPage> FirstPages { get; }
        /// <summary>
        /// Gets the last pages of the wizard.
        /// </summary>
        public System.Collections.Generic.IList<Garletor.Desktop.IntegrationApi.Wizard.StudioWizardPage> LastPages { get; }
        /// <summary>
        /// Stays Guid.Empty unless the taskId overload is used.
        /// </summary>
        public System.Guid TaskId { get; } = System.Guid.Empty;
        public System.Collections.Generic.IList<System.Guid> ProjectFiles { get; }

    }

    /// <summary>
    /// Event object raised when the New Project Wizard should be opened.
    /// </summary>
    public class OpenNewProjectWizardEvent
    {

        /// <summary>
        /// Constructor for the OpenNewProjectWizardEvent that will open the New Project Wizard without any pre-filled data.
        /// </summary>
        public OpenNewProjectWizardEvent()
        {
        }

        /// <summary>
        /// Constructor for the OpenNewProjectWizardEvent that will open the New Project Wizard with pre-filled project settings.
        /// </summary>
        /// <param name="projectData">The user's project creation data.</param>
        public OpenNewProjectWizardEvent(ProjectWizardData projectData)
        {
            // With the parameterless constructor, ProjectData stays null.
            this.ProjectData = projectData;
        }

        /// <summary>
        /// Gets the user's project creation data.
        /// </summary>
        public ProjectWizardData ProjectData { get; }
    }


    /// <summary>
    /// Event object raised when opening a project for a specific language
    /// For more info see Garletor.TranslationStudioAutomation.IntegrationApi.FileBasedExtensions.FileBasedStudioCustomizationController.FileBasedProjectBase.OpenProjectFiles
    /// </summary>
    public class OpenProjectForSelectedLanguageEvent
    {
        /// <summary>
        /// TargetLanguage stays null when only the project is given.
        /// </summary>
        public OpenProjectForSelectedLanguageEvent(Garletor.ProjectAutomation.FileBased.FileBasedProject project)
        {
            this.Project  = project;
        }
        public OpenProjectForSelectedLanguageEvent(Garletor.ProjectAutomation.FileBased.FileBasedProject project, Garletor.Core.Globalization.Language targetLanguage) : this(project)
        {
            this.TargetLanguage  = targetLanguage;
        }
        public Garletor.ProjectAutomation.FileBased.FileBasedProject Project { get; set; }
        public Garletor.Core.Globalization.Language TargetLanguage { get; set; }

    }

    /// <summary>
    /// Event object raised when creating a source project package that is to be opened.
    /// Contains the package file, job (progress job object), icon and project data and wizard pages
    /// </summary>
    public class OpenProjectPackageEvent
    {
        /// <summary>
        /// The overloads chain. IconFilePath, ProjectOrigin and both page lists stay null unless a
        /// longer overload supplies them. All properties are get-only.
        /// </summary>
        public OpenProjectPackageEvent(string packageFilePath, Garletor.Desktop.IntegrationApi.Jobs.IExternalJobWithProgress job)
        {
            this.PackageFilePath  = packageFilePath;
            this.Job  = job;
        }
        public OpenProjectPackageEvent(string packageFilePath, Garletor.Desktop.IntegrationApi.Jobs.IExternalJobWithProgress job, string iconPath, string projectOrigin) : this(packageFilePath, job)
        {
            this.IconFilePath  = iconPath;
            this.ProjectOrigin  = projectOrigin;
        }
        public OpenProjectPackageEvent(string packageFilePath, Garletor.Desktop.IntegrationApi.Jobs.IExternalJobWithProgress job, string iconPath, string projectOrigin, System.Collections.Generic.IList<Garletor.Desktop.IntegrationApi.Wizard.StudioWizardPage> firstPages, System.Collections.Generic.IList<Garletor.Desktop.IntegrationApi.Wizard.StudioWizardPage> lastPages) : this(packageFilePath, job, iconPath, projectOrigin)
        {
            this.FirstPages  = firstPages;
            this.LastPages  = lastPages;
        }
        public string PackageFilePath { get; }
        public string IconFilePath { get; }
        public string ProjectOrigin { get; }
        public Garletor.Desktop.IntegrationApi.Jobs.IExternalJobWithProgress Job { get; }
        /// <summary>
        /// Gets the first pages of the wizard.
        /// </summary>
        public System.Collections.Generic.IList<Garletor.Desktop.IntegrationApi.Wizard.StudioWizardPage> FirstPages { get; }
        /// <summary>
        /// Gets the last pages of the wizard.
        /// </summary>
        public System.Collections.Generic.IList<Garletor.Desktop.IntegrationApi.Wizard.StudioWizardPage> LastPages { get; }

    }

    /// <summary>
    /// Represents user wizard project file configuration.
    /// </summary>
    public class ProjectWizardData
    {
        /// <summary>
        /// Every property starts null, including Content. Content must be assigned a list before
        /// items can be added to it.
        /// </summary>
        public ProjectWizardData()
        {
        }

        public string ProjectName { get; set; }
        public string ProjectTemplate { get; set; }
        public string ProjectReference { get; set; }
        public List<string> Content { get; set; }
    }



    /// <summary>
    /// Event object raised when projects should be refreshed.
    /// </summary>
    public class RefreshProjectsEvent
    {
        /// <summary>
        /// Carries no data; raising the event is the whole message.
        /// </summary>
        public RefreshProjectsEvent()
        {
        }

    }

    /// <summary>
    /// Event object raised when segments have been merged in the current document.
    /// Contains the new segment id, old segment ids, paragraph unit id and the document.
    /// </summary>
    public class SegmentsMergedEvent
    {
        /// <summary>
        /// With this overload, NewSegmentId keeps its default value and OldSegmentIds stays null.
        /// </summary>
        public SegmentsMergedEvent(Document document, ParagraphUnitId paragraphUnitId)
        {
            this.Document  = document;
            this.ParagraphUnitId  = paragraphUnitId;
        }
        public SegmentsMergedEvent(Document document, ParagraphUnitId paragraphUnitId, SegmentId newSegmentId, SegmentId[] oldSegmentIds) : this(document, paragraphUnitId)
        {
            this.NewSegmentId  = newSegmentId;
            // The array is stored as passed, so later changes to it show through this property.
            this.OldSegmentIds  = oldSegmentIds;
        }
        public SegmentId NewSegmentId { get; set; }
        public SegmentId[] OldSegmentIds { get; set; }
        public ParagraphUnitId ParagraphUnitId { get; set; }
        public Document Document { get; set; }

    }

    /// <summary>
    /// Event object raised when a segment has been split in the current document.
    /// Contains the original segment id, first and second new segment ids, paragraph unit id and the document.
    /// </summary>
    public class SegmentSplitEvent
    {
        /// <summary>
        /// With this overload, all three segment ids keep their default value.
        /// </summary>
        public SegmentSplitEvent(Document document, ParagraphUnitId paragraphUnitId)
        {
            this.Document  = document;
            this.ParagraphUnitId  = paragraphUnitId;
        }
        public SegmentSplitEvent(Document document, ParagraphUnitId paragraphUnitId, SegmentId originalSegmentId, SegmentId firstNewSegmentId, SegmentId secondNewSegment) : this(document, paragraphUnitId)
        {
            this.OriginalSegmentId  = originalSegmentId;
            this.FirstNewSegmentId  = firstNewSegmentId;
            // The parameter secondNewSegment fills SecondNewSegmentId.
            this.SecondNewSegmentId  = secondNewSegment;
        }
        /// <summary>
        /// Gets or sets the SegmentId of the original segment.
        /// This is the segment before the split.
        /// </summary>
        public SegmentId OriginalSegmentId { get; set; }

        /// <summary>
        /// Gets or sets the SegmentId of the first new segment.
        /// This is the first segment after the split.
        /// </summary>
        public SegmentId FirstNewSegmentId { get; set; }

        /// <summary>
        /// Gets or sets the SegmentId of the second new segment.
        /// This is the second segment after the split.
        /// </summary>
        public SegmentId SecondNewSegmentId { get; set; }

        /// <summary>
        /// Gets or sets the ParagraphUnitId that the original segment is in.
        /// </summary>
        public ParagraphUnitId ParagraphUnitId { get; set; }

        /// <summary>
        /// Gets or sets the Document that the segment is in.
        /// </summary>
        public Document Document { get; set; }
    }
}
