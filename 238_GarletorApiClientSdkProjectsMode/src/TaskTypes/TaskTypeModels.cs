/*
 * Defines the wire values for the task type models: each enum member pairs an explicit number with
 * the camelCase string that its EnumMember attribute supplies for serialization.
 */
using Newtonsoft.Json;
using System.Runtime.Serialization;

// ReSharper disable All
// ReSharper disable MemberCanBePrivate.Global
// ReSharper disable PartialTypeWithSinglePart
// ReSharper disable UnusedAutoPropertyAccessor.Global

namespace Garletor.ApiClientSdk.Projects.Models.TaskTypes;

/// <summary>
/// The EnumMember strings apply only when enums are serialized as strings, as with Newtonsoft's
/// StringEnumConverter; otherwise the explicit numbers 0 to 8 are written, so renumbering members
/// changes the wire form.
/// </summary>
public enum TaskTypeRequiredServiceType
{
    [EnumMember(Value = @"translation")]
    Translation = 0,
    [EnumMember(Value = @"linguisticReview")]
    LinguisticReview = 1,
    [EnumMember(Value = @"clientReview")]
    ClientReview = 2,
    [EnumMember(Value = @"clientProjectManagement")]
    ClientProjectManagement = 3,
    [EnumMember(Value = @"internalProjectManagement")]
    InternalProjectManagement = 4,
    [EnumMember(Value = @"vendorProjectManagement")]
    VendorProjectManagement = 5,
    [EnumMember(Value = @"engineering")]
    Engineering = 6,
    [EnumMember(Value = @"dtp")]
    Dtp = 7,
    [EnumMember(Value = @"implementCustomerReview")]
    ImplementCustomerReview = 8
}

/// <summary>
/// Specifies the scope of the task execution
/// </summary>
public enum TaskTypeScope
{
    /// <summary>
    /// Each member name matches its wire string except for the leading capital; for example,
    /// TargetLanguage maps to "targetLanguage".
    /// </summary>
    [EnumMember(Value = @"file")]
    File = 0,
    [EnumMember(Value = @"targetLanguage")]
    TargetLanguage = 1,
    [EnumMember(Value = @"vendorOrder")]
    VendorOrder = 2,
    [EnumMember(Value = @"project")]
    Project = 3,
    [EnumMember(Value = @"batch")]
    Batch = 4,
    [EnumMember(Value = @"task")]
    Task = 5
}
