/*
 * Holds the shared model enums for field, file, task, confirmation, workflow, update-mode,
 * severity, project and custom-attribute kinds. Most members carry EnumMember text, which a string
 * enum converter such as Newtonsoft's StringEnumConverter reads and writes in place of the member
 * name. Only ConfirmationLevel and TranslationUnitUpdateMode declare that converter on the type
 * itself, so the other enums are written as text only when the serializer is set up with such a
 * converter.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Runtime.Serialization;

namespace Garletor.ApiClientSdk.StudioBFF.Models
{
    public enum FieldValueType
    {
        [EnumMember(Value = "Unknown")]
        Unknown,
        [EnumMember(Value = "SingleString")]
        SingleString,
        [EnumMember(Value = "MultipleString")]
        MultipleString,
        [EnumMember(Value = "DateTime")]
        DateTime,
        [EnumMember(Value = "SinglePicklist")]
        SinglePicklist, // single string field with a list of possible values
        [EnumMember(Value = "MultiplePicklist")]
        MultiplePicklist, // multiple string field with a list of possible values
        [EnumMember(Value = "Integer")]
        Integer,

    }

    /// <summary>
    /// Ordered Translatable 0, Reference 1, Localizable 2, unlike the request FileRole, so convert
    /// between the two by name rather than by number.
    /// </summary>
    public enum FileRole
    {
        [EnumMember(Value = "translatable")]
        Translatable,
        [EnumMember(Value = "reference")]
        Reference,
        [EnumMember(Value = "localizable")]
        Localizable
    }

    public enum FileType
    {
        [EnumMember(Value = "sourceFile")]
        SourceFile,
        [EnumMember(Value = "targetFile")]
        TargetFile
    }

    /// <summary>
    /// GarletorXliff is written as "sdlxliff" on the wire. Renaming the member leaves the wire text
    /// unchanged.
    /// </summary>
    public enum FileVersionType
    {
        [EnumMember(Value = "native")]
        Native,
        [EnumMember(Value = "bcm")]
        Bcm,
        [EnumMember(Value = "sdlxliff")]
        GarletorXliff
    }

    /// <summary>
    /// Invalid is 0 and therefore the value of any unset FileTaskStatus.
    /// </summary>
    public enum FileTaskStatus
    {
        [EnumMember(Value = "invalid")]
        Invalid,
        [EnumMember(Value = "created")]
        Created,
        [EnumMember(Value = "assigned")]
        Assigned,
        [EnumMember(Value = "started")]
        Started,
        [EnumMember(Value = "rejected")]
        Rejected,
        [EnumMember(Value = "completed")]
        Completed,
        [EnumMember(Value = "partiallyCompleted")]
        PartiallyCompleted,
        [EnumMember(Value = "failed")]
        Failed,
        [EnumMember(Value = "cancelling")]
        Cancelling,
        [EnumMember(Value = "cancelled")]
        Cancelled,
        [EnumMember(Value = "skipped")]
        Skipped
    }

    public enum TaskStatus
    {
        [EnumMember(Value = "created")]
        Created,
        [EnumMember(Value = "inProgress")]
        InProgress,
        [EnumMember(Value = "finished")]
        Finished,
        [EnumMember(Value = "failed")]
        Failed,
        [EnumMember(Value = "skipped")]
        Skipped,
        /// <summary>
        /// COMPLETED and Completed both equal Finished (2); they have no EnumMember text of their
        /// own, and a switch cannot separate them from Finished.
        /// </summary>
        COMPLETED = Finished,
        Completed = Finished
    }

    public enum TaskState
    {
        [EnumMember(Value = "claim")]
        Claim,
        [EnumMember(Value = "reject")]
        Reject,
        [EnumMember(Value = "release")]
        Release,
        [EnumMember(Value = "complete")]
        Complete,
        /// <summary>
        /// Aliases for the action values: Accepted is Claim (0), Rejected is Reject (1), Completed
        /// is Complete (3); Release (2) has no alias.
        /// </summary>
        Accepted = Claim,
        Rejected = Reject,
        Completed = Complete
    }

    /// <summary>
    /// Unlike the BcmStatistics ConfirmationLevel, this one has no NotTranslated and uses
    /// PascalCase text, so RejectedTranslation is 3 here but 4 there; map between them by name.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum ConfirmationLevel
    {
        [EnumMember(Value = "Unspecified")]
        Unspecified,
        [EnumMember(Value = "Draft")]
        Draft,
        [EnumMember(Value = "Translated")]
        Translated,
        [EnumMember(Value = "RejectedTranslation")]
        RejectedTranslation,
        [EnumMember(Value = "ApprovedTranslation")]
        ApprovedTranslation,
        [EnumMember(Value = "RejectedSignOff")]
        RejectedSignOff,
        [EnumMember(Value = "ApprovedSignOff")]
        ApprovedSignOff,
    }

    /// <summary>
    /// Translation is 0, so an unset WorkflowStage reads as Translation rather than Unknown.
    /// </summary>
    public enum WorkflowStage
    {
        [EnumMember(Value = "Translation")]
        Translation,
        [EnumMember(Value = "Review")]
        Review,
        [EnumMember(Value = "SignOff")]
        SignOff,
        [EnumMember(Value = "Error")]
        Error,
        [EnumMember(Value = "Unknown")]
        Unknown,
    }

    [JsonConverter(typeof(StringEnumConverter))]
    public enum TranslationUnitUpdateMode
    {
        [EnumMember(Value = "AddNew")]
        AddNew,
        [EnumMember(Value = "Overwrite")]
        Overwrite,
        [EnumMember(Value = "LeaveUnchanged")]
        LeaveUnchanged,
        [EnumMember(Value = "KeepMostRecent")]
        KeepMostRecent,
        [EnumMember(Value = "OverwriteCurrent")]
        OverwriteCurrent,
        [EnumMember(Value = "Merge")]
        Merge,
        [EnumMember(Value = "KeepOldest")]
        KeepOldest,
    }

    /// <summary>
    /// Info is 3, after Error, so a numeric comparison such as at least Warning also takes in Info.
    /// </summary>
    public enum Severity
    {
        [EnumMember(Value = "Note")]
        Note,
        [EnumMember(Value = "Warning")]
        Warning,
        [EnumMember(Value = "Error")]
        Error,
        [EnumMember(Value = "Info")]
        Info
    }

    public enum ProjectStatus
    {
        [EnumMember(Value = "InProgress")]
        InProgress,
        [EnumMember(Value = "Archived")]
        Archived,
        [EnumMember(Value = "Completed")]
        Completed
    }

    /// <summary>
    /// No EnumMember text, so any string form is the member name; values run from Int at 0 to
    /// MultipleList at 14, and Bool (2) and Boolean (10) are distinct values.
    /// </summary>
    public enum CustomAttributeTypeEnum
    {
        Int,
        String,
        Bool,
        Date,
        Attachment,
        Html,
        Url,
        List,
        Single,
        Multiple,
        Boolean,
        Numerical,
        FreeText,
        SingleList,
        MultipleList
    }
}
