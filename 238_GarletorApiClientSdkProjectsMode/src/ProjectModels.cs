using Newtonsoft.Json;
using System.Runtime.Serialization;

// ReSharper disable All
// ReSharper disable MemberCanBePrivate.Global
// ReSharper disable PartialTypeWithSinglePart
// ReSharper disable UnusedAutoPropertyAccessor.Global

namespace Garletor.ApiClientSdk.Projects.Models;

#region Enums

public enum AnalysisStatisticsDataToTranslationOrigin
{
    [EnumMember(Value = @"INTERACTIVE")]
    INTERACTIVE = 0,
    [EnumMember(Value = @"NEW")]
    NEW = 1,
    [EnumMember(Value = @"DOCUMENT_MATCH")]
    DOCUMENT_MATCH = 2,
    [EnumMember(Value = @"MACHINE_TRANSLATION")]
    MACHINE_TRANSLATION = 3,
    [EnumMember(Value = @"REPETITION")]
    REPETITION = 4,
    [EnumMember(Value = @"PERFECT_MATCH")]
    PERFECT_MATCH = 5,
    [EnumMember(Value = @"TM_CONTEXT_MATCH")]
    TM_CONTEXT_MATCH = 6,
    [EnumMember(Value = @"TM_EXACT_MATCH")]
    TM_EXACT_MATCH = 7,
    [EnumMember(Value = @"TM_FUZZY_MATCH")]
    TM_FUZZY_MATCH = 8,
    [EnumMember(Value = @"ADAPTIVE_MACHINE_TRANSLATION")]
    ADAPTIVE_MACHINE_TRANSLATION = 9,
    [EnumMember(Value = @"AUTOMATED_TRANSLATION")]
    AUTOMATED_TRANSLATION = 10,
    [EnumMember(Value = @"CROSS_DOCUMENT_REPETITION")]
    CROSS_DOCUMENT_REPETITION = 11
}

/// <summary>
/// Configuration resources for the settings object can be supplied by copy or by use. In case of copy strategy, the client can modify the resources after setting the current project settings. In case of use strategy, further modifications to resources will affect the settings. 
/// </summary>
[JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
public enum ConfigurationStrategy
{
    [EnumMember(Value = @"COPY")]
    COPY = 0,
    [EnumMember(Value = @"USE")]
    USE = 1
}

/// <summary>
/// Role of the file in XLIFF, if known.
/// </summary>
public enum FileRole
{
    [EnumMember(Value = @"unknown")]
    Unknown = 0,
    [EnumMember(Value = @"translatable")]
    Translatable = 1,
    [EnumMember(Value = @"localizable")]
    Localizable = 2,
    [EnumMember(Value = @"reference")]
    Reference = 3
}

/// <summary>
/// Type of the file.
/// </summary>
public enum FileType
{
    [EnumMember(Value = @"bcm")]
    BCM = 0,
    [EnumMember(Value = @"native")]
    Native = 1,
    [EnumMember(Value = @"sdlxliff")]
    SDLXLIFF = 2
}

/// <summary>
/// Type of the file where the exported target file has been generated from.
/// </summary>
public enum LatestversionType
{
    [EnumMember(Value = @"bcm")]
    Bcm = 0,
    [EnumMember(Value = @"native")]
    Native = 1,
    [EnumMember(Value = @"sdlxliff")]
    Sdlxliff = 2
}

/// <summary>
/// Outcome of a finished task. Skipped means that a task is executed, but it does not perform any action.
/// </summary>
public enum Outcome
{
    [EnumMember(Value = @"skipped")]
    Skipped = 0,
    [EnumMember(Value = @"accepted")]
    Accepted = 1,
    [EnumMember(Value = @"rejected")]
    Rejected = 2,
    [EnumMember(Value = @"done")]
    Done = 3
}

/// <summary>
/// What client created the project.
/// </summary>
public enum ProjectDetailsOrigin
{
    [EnumMember(Value = @"onlineEditor")]
    OnlineEditor = 0,
    [EnumMember(Value = @"fileTranslation")]
    FileTranslation = 1,
    [EnumMember(Value = @"onlineTranslator")]
    OnlineTranslator = 2,
    [EnumMember(Value = @"cloudTranslate")]
    CloudTranslate = 3,
    [EnumMember(Value = @"translationProject")]
    TranslationProject = 4
}

[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.0.27.0 (Newtonsoft.Json v11.0.0.0)")]
public enum ProjectDetailsRagStatus
{
    [EnumMember(Value = @"red")]
    Red = 0,
    [EnumMember(Value = @"amber")]
    Amber = 1,
    [EnumMember(Value = @"green")]
    Green = 2,
}

/// <summary>
/// Indication of the project status.
/// </summary>
public enum ProjectDetailsStatus
{
    [EnumMember(Value = @"created")]
    Created = 0,
    [EnumMember(Value = @"inProgress")]
    InProgress = 1,
    [EnumMember(Value = @"completed")]
    Completed = 2,
    [EnumMember(Value = @"archived")]
    Archived = 3,
    [EnumMember(Value = @"temporary")]
    Temporary = 4,
    [EnumMember(Value = @"cancelled")]
    Cancelled = 5
}

/// <summary>
/// Role of the file in the project.
/// </summary>
public enum ProjectFileRole
{
    [EnumMember(Value = @"translatable")]
    Translatable = 0,
    [EnumMember(Value = @"reference")]
    Reference = 1,
    [EnumMember(Value = @"localizable")]
    Localizable = 2
}

public enum ProjectFileType
{
    [EnumMember(Value = @"sourceFile")]
    SourceFile = 0,
    [EnumMember(Value = @"targetFile")]
    TargetFile = 1
}

public enum SettingsScopeType
{
    [EnumMember(Value = @"global")]
    Global = 0,
    [EnumMember(Value = @"user")]
    User = 1,
    [EnumMember(Value = @"group")]
    Group = 2
}

/// <summary>
/// Role of the file in XLIFF, if known.
/// </summary>
public enum SourceFileLightRole
{
    [EnumMember(Value = @"unknown")]
    Unknown = 0,
    [EnumMember(Value = @"translatable")]
    Translatable = 1,
    [EnumMember(Value = @"localizable")]
    Localizable = 2,
    [EnumMember(Value = @"reference")]
    Reference = 3
}

/// <summary>
/// Indication of the task status.
/// </summary>
public enum TaskDetailStatus
{
    [EnumMember(Value = @"created")]
    Created = 0,
    [EnumMember(Value = @"inProgress")]
    InProgress = 1,
    [EnumMember(Value = @"finished")]
    Finished = 2,
    [EnumMember(Value = @"failed")]
    Failed = 3,
    [EnumMember(Value = @"skipped")]
    Skipped = 4
}

/// <summary>
/// Type of task input file, as described in [2].
/// </summary>
public enum TaskFileType
{
    [EnumMember(Value = @"none")]
    None = 0,
    [EnumMember(Value = @"nativeSource")]
    NativeSource = 1,
    [EnumMember(Value = @"bcmSource")]
    BcmSource = 2,
    [EnumMember(Value = @"bcmTarget")]
    BcmTarget = 3,
    [EnumMember(Value = @"nativeTarget")]
    NativeTarget = 4,
    [EnumMember(Value = @"sdlxliffTarget")]
    SdlxliffTarget = 5
}

/// <summary>
/// Type of a workflow task input, as described in [2].
/// </summary>
public enum TaskInputType
{
    [EnumMember(Value = @"sourceFile")]
    SourceFile = 0,
    [EnumMember(Value = @"targetFile")]
    TargetFile = 1,
    [EnumMember(Value = @"languageDirection")]
    LanguageDirection = 2,
    [EnumMember(Value = @"project")]
    Project = 3,
    [EnumMember(Value = @"vendorOrder")]
    VendorOrder = 4
}

/// <summary>
/// Name of the task type as described [4]
/// </summary>
public enum TaskType
{
    [EnumMember(Value = @"convert")]
    Convert = 0,
    [EnumMember(Value = @"generate-target")]
    GenerateTarget = 1,
    [EnumMember(Value = @"export")]
    Export = 2,
    [EnumMember(Value = @"import")]
    Import = 3,
    [EnumMember(Value = @"apply-translation-memory")]
    ApplyTranslationMemory = 4,
    [EnumMember(Value = @"update-translation-memory")]
    UpdateTranslationMemory = 5,
    [EnumMember(Value = @"apply-terminology")]
    ApplyTerminology = 6,
    [EnumMember(Value = @"apply-machine-translation")]
    ApplyMachineTranslation = 7,
    [EnumMember(Value = @"human-translation")]
    HumanTranslation = 8,
    [EnumMember(Value = @"scan")]
    Scan = 9,
    [EnumMember(Value = @"human-review")]
    HumanReview = 10,
    [EnumMember(Value = @"human-sign-off")]
    HumanSignOff = 11,
    [EnumMember(Value = @"analysis")]
    Analysis = 12,
    [EnumMember(Value = @"final-check")]
    FinalCheck = 13,
    [EnumMember(Value = @"deliver")]
    Deliver = 14,
    [EnumMember(Value = @"quote-vendor")]
    QuoteVendor = 15,
    [EnumMember(Value = @"vendor-quote-review")]
    VendorQuoteReview = 16,
    [EnumMember(Value = @"vendor-quote-sign-off")]
    VendorQuoteSignOff = 17,
    [EnumMember(Value = @"quote-customer")]
    QuoteCustomer = 18,
    [EnumMember(Value = @"customer-quote-review")]
    CustomerQuoteReview = 19,
    [EnumMember(Value = @"customer-quote-sign-off")]
    CustomerQuoteSignOff = 20,
    [EnumMember(Value = @"plan")]
    Plan = 21,
    [EnumMember(Value = @"dtp")]
    Dtp = 22,
    [EnumMember(Value = @"copy-to-target")]
    CopyToTarget = 23,
    [EnumMember(Value = @"implement-customer-review")]
    ImplementCustomerReview = 24,
    [EnumMember(Value = @"engineering")]
    Engineering = 25,
    [EnumMember(Value = @"apply-perfect-match")]
    ApplyPerfectMatch = 26
}

/// <summary>
/// Assignee type of the assignment, as described in [2].
/// </summary>
public enum WorkflowTaskAssigneeType
{
    [EnumMember(Value = @"group")]
    Group = 0,
    [EnumMember(Value = @"vendorOrderTemplate")]
    VendorOrderTemplate = 1,
    [EnumMember(Value = @"accountUser")]
    AccountUser = 2,
    [EnumMember(Value = @"user")]
    User = 3,
    [EnumMember(Value = @"vendor")]
    Vendor = 4
}

#endregion
