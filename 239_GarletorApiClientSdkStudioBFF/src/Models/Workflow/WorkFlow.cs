/*
 * Models workflows exchanged as JSON through Newtonsoft.Json. WorkflowEntityVenus is the widest
 * shape: it embeds a WorkflowTemplate, WorkflowTaskConfiguration entries, an Owner, a Path of
 * PathPartOutput parts and VendorOrder entries. A WorkflowTemplate lists flat Phases beside its
 * WorkflowTaskTemplate items, while ProjectWorkflowModel nests templates inside each
 * WorkflowPhaseModel instead. Apart from the scope type, every property is optional: references
 * and collections stay null when the JSON omits them, and null values are dropped on output.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioBFF.Models.Workflow
{


  /// <summary>
  /// Identifies an owner by an id and a type, both free strings.
  /// </summary>
  public class Owner
  {
    #region Properties

    [JsonProperty(PropertyName = "id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string Id { get; set; }
    [JsonProperty(PropertyName = "type", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string Type { get; set; }

    #endregion
  }


  /// <summary>
  /// One part of a path; WorkflowEntityVenus and WorkflowTemplate each hold a list of these.
  /// HasParent is typed as a string, not a bool, so it is written as a JSON string.
  /// </summary>
  public class PathPartOutput
  {
    #region Properties

    [JsonProperty(PropertyName = "id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string Id { get; set; }
    [JsonProperty(PropertyName = "location", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string Location { get; set; }
    [JsonProperty(PropertyName = "name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string Name { get; set; }
    [JsonProperty(PropertyName = "hasParent", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string HasParent { get; set; }
    #endregion
  }


  /// <summary>
  /// Flat phase entry used by WorkflowTemplate; unlike WorkflowPhaseModel it carries no task
  /// templates, so a template's tasks sit in its separate TaskTemplates list.
  /// </summary>
  public class Phases
  {
    #region Properties

    [JsonProperty(PropertyName = "id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string Id { get; set; }
    [JsonProperty(PropertyName = "name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string Name { get; set; }
    [JsonProperty(PropertyName = "description", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string Description { get; set; }
    #endregion
  }


  /// <summary>
  /// Project-level workflow whose phases nest their own task templates. IsMultisource is a plain
  /// bool, so it is always written, as false when unset, and a null in the JSON leaves it false.
  /// </summary>
  public class ProjectWorkflowModel
  {
    #region Properties

    [JsonProperty(PropertyName = "id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string Id { get; set; }
    [JsonProperty(PropertyName = "name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string Name { get; set; }
    [JsonProperty(PropertyName = "location", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string Location { get; set; }
    [JsonProperty(PropertyName = "isMultisource", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public bool IsMultisource { get; set; }
    [JsonProperty(PropertyName = "phases", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public ICollection<WorkflowPhaseModel> Phases { get; set; }

    #endregion
  }


  /// <summary>
  /// An order with a vendor covering a set of tasks, whose ids TaskIds holds as strings. DueBy is
  /// kept as a string, so no date parsing or time-zone handling happens in this model.
  /// </summary>
  public class VendorOrder
  {
    #region Properties

    [JsonProperty(PropertyName = "id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string Id { get; set; }
    [JsonProperty(PropertyName = "vendorOrderTemplateId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string VendorOrderTemplateId { get; set; }
    [JsonProperty(PropertyName = "quoteId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string QuoteId { get; set; }
    [JsonProperty(PropertyName = "serviceTypeId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string ServiceTypeId { get; set; }
    [JsonProperty(PropertyName = "taskIds", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public ICollection<string> TaskIds { get; set; }
    [JsonProperty(PropertyName = "pricingModelId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string PricingModelId { get; set; }
    [JsonProperty(PropertyName = "dueBy", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string DueBy { get; set; }

    #endregion
  }


  /// <summary>
  /// Scope of a task configuration: a required type plus an optional value string.
  /// </summary>
  public class WorkflowConfigurationScope
  {
    #region Properties

    /// <summary>
    /// Required.Always makes Newtonsoft.Json throw a JsonSerializationException when the type key
    /// is missing or null on reading, and also when Type is null on writing, so callers must set it
    /// even though the property is nullable. It has no StringEnumConverter, so its JSON form
    /// follows the serializer's own settings.
    /// </summary>
    [JsonProperty(PropertyName = "type", Required = Required.Always)]
    public ScopeType? Type { get; set; }
    [JsonProperty(PropertyName = "value", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string Value { get; set; }

    #endregion
  }


  /// <summary>
  /// Full workflow entity: identity, a TemplateId together with an embedded WorkflowTemplate, task
  /// configurations, language directions, owner, path, permissions and vendor orders. Each
  /// collection is null when absent from the JSON, so readers should check before iterating.
  /// </summary>
  public class WorkflowEntityVenus
  {
    #region Properties

    [JsonProperty(PropertyName = "id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string Id { get; set; }
    [JsonProperty(PropertyName = "name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string Name { get; set; }
    [JsonProperty(PropertyName = "description", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string Description { get; set; }
    [JsonProperty(PropertyName = "templateId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string TemplateId { get; set; }
    [JsonProperty(PropertyName = "workflowTemplate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public WorkflowTemplate WorkflowTemplate { get; set; }
    [JsonProperty(PropertyName = "taskConfigurations", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public ICollection<WorkflowTaskConfiguration> TaskConfigurations { get; set; }
    [JsonProperty(PropertyName = "languageDirections", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public ICollection<LanguageDirection> LanguageDirections { get; set; }
    [JsonProperty(PropertyName = "owner", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public Owner Owner { get; set; }
    [JsonProperty(PropertyName = "path", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public ICollection<PathPartOutput> Path { get; set; }
    /// <summary>
    /// Permissions is a list of plain strings; nothing in this model interprets them.
    /// </summary>
    [JsonProperty(PropertyName = "permissions", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public ICollection<string> Permissions { get; set; }
    [JsonProperty(PropertyName = "location", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string Location { get; set; }
    [JsonProperty(PropertyName = "vendorOrders", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public ICollection<VendorOrder> VendorOrders { get; set; }
    #endregion
  }


  /// <summary>
  /// Phase as used in ProjectWorkflowModel, with its task templates nested in Templates rather than
  /// kept in a separate list as WorkflowTemplate does.
  /// </summary>
  public class WorkflowPhaseModel
  {
    #region Properties

    [JsonProperty(PropertyName = "id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string Id { get; set; }
    [JsonProperty(PropertyName = "name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string Name { get; set; }
    [JsonProperty(PropertyName = "description", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string Description { get; set; }
    [JsonProperty(PropertyName = "templates", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public ICollection<WorkflowTaskTemplate> Templates { get; set; }

    #endregion
  }


  /// <summary>
  /// An assignee of a task, given by a type string, an id and a name.
  /// </summary>
  public class WorkflowTaskAssignee
  {
    #region Properties

    [JsonProperty(PropertyName = "type", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string Type { get; set; }
    [JsonProperty(PropertyName = "id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string Id { get; set; }
    [JsonProperty(PropertyName = "name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string Name { get; set; }
  
    #endregion
  }


  /// <summary>
  /// Settings tied to a task template by TaskTemplateId, with an optional scope, assignees, skip
  /// flag, due date and error handling.
  /// </summary>
  public class WorkflowTaskConfiguration
  {
    #region Properties

    [JsonProperty(PropertyName = "scope", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public WorkflowConfigurationScope Scope { get; set; }
    [JsonProperty(PropertyName = "assignees", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public ICollection<WorkflowTaskAssignee> Assignees { get; set; }
    [JsonProperty(PropertyName = "taskTemplateId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string TaskTemplateId { get; set; }
    /// <summary>
    /// IsSkipped is nullable here, so null means unset and the key is left out, whereas
    /// WorkflowTaskTemplate.IsSkipped is a plain bool that is always written.
    /// </summary>
    [JsonProperty(PropertyName = "isSkipped", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public bool? IsSkipped { get; set; }
    [JsonProperty(PropertyName = "dueBy", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string DueBy { get; set; }
    /// <summary>
    /// New instances start as Manual, and because null JSON values are ignored on reading, a
    /// missing or null errorHandling key also leaves Manual in place; only assigning null in code
    /// clears it, after which the key is omitted from output.
    /// </summary>
    [JsonProperty(PropertyName = "errorHandling", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public WorkflowTaskConfigurationErrorHandling? ErrorHandling { get; set; } = WorkflowTaskConfigurationErrorHandling.Manual;
    #endregion
  }


  /// <summary>
  /// Task template held by WorkflowTemplate.TaskTemplates or WorkflowPhaseModel.Templates, with
  /// type and phase ids and its own list of configurations.
  /// </summary>
  public class WorkflowTaskTemplate
  {
    #region Properties

    [JsonProperty(PropertyName = "description", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string Description { get; set; }
    [JsonProperty(PropertyName = "name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string Name { get; set; }
    [JsonProperty(PropertyName = "id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string Id { get; set; }
    [JsonProperty(PropertyName = "requiresAssignment", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public bool? RequiresAssignment { get; set; }
    [JsonProperty(PropertyName = "taskTypeId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string TaskTypeId { get; set; }
    [JsonProperty(PropertyName = "phaseId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string PhaseId { get; set; }
    /// <summary>
    /// CanSkip and RequiresAssignment are nullable, so they can stay unset and be dropped from
    /// output, while IsSkipped below is always present.
    /// </summary>
    [JsonProperty(PropertyName = "canSkip", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public bool? CanSkip { get; set; }
    [JsonProperty(PropertyName = "isSkipped", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public bool IsSkipped { get; set; }
    [JsonProperty(PropertyName = "configurations", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public ICollection<WorkflowTaskConfiguration> Configurations { get; set; }
    #endregion
  }


  /// <summary>
  /// Workflow template holding phases and task templates as two separate lists; Path uses the same
  /// PathPartOutput parts as WorkflowEntityVenus.
  /// </summary>
  public class WorkflowTemplate
  {
    #region Properties

    [JsonProperty(PropertyName = "id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string Id { get; set; }
    [JsonProperty(PropertyName = "description", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string Description { get; set; }
    [JsonProperty(PropertyName = "name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string Name { get; set; }
    [JsonProperty(PropertyName = "key", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string Key { get; set; }
    [JsonProperty(PropertyName = "phases", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public ICollection<Phases> Phases { get; set; }
    /// <summary>
    /// Task templates are kept in one list beside Phases; PhaseId is the only field on each entry
    /// that names a phase.
    /// </summary>
    [JsonProperty(PropertyName = "taskTemplates", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public ICollection<WorkflowTaskTemplate> TaskTemplates { get; set; }
    [JsonProperty(PropertyName = "location", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string Location { get; set; }
    [JsonProperty(PropertyName = "path", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public ICollection<PathPartOutput> Path { get; set; }
    #endregion
  }
}
