/*
 * Translates response objects from the GS API client SDK into the matching ProjectApi server model
 * types, with one extension method per source type. The composite converters call the leaf ones.
 * ConvertProject uses GetModelCustomer and GetModelProjectStatus, and GetProjectTemplateDetails
 * builds its lists through the template, memory, termbase and segment-locking converters.
 * GetServerProjectInformation combines ConvertProject, ConvertProjectInfo and the validity
 * mapping. No state is shared: each method builds new target objects from its argument alone, so
 * the methods can be called in any order. Null handling differs by method, and the enum mappings
 * either throw ArgumentOutOfRangeException or, for validity, fall back to Published.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.ProjectApi.Server.Model;
using GARLETOR.ApiClientSDK.GS.Models;
using GARLETOR.ApiClientSDK.GS.Models.CustomAttributes;
using GARLETOR.ApiClientSDK.GS.Models.ProjectTemplates;
using ServerProjectValidity = GARLETOR.ApiClientSDK.GS.Models.ServerProjectValidity;
using PublishProjectStatus = GARLETOR.ApiClientSDK.GS.Models.PublishProjectStatus;
using ProjectStatus = GARLETOR.ApiClientSDK.GS.Models.ProjectStatus;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Converters
{
    /// <summary>
    /// Holds only static extension methods and no fields, so no conversion carries anything over to
    /// the next call. Because the methods are extensions, they can be called in instance style on
    /// SDK objects.
    /// </summary>
    internal static class GSModelToProjectServerModelConverter
    {
        /// <summary>
        /// Converts an instance of List GARLETOR.ApiClientSDK.GS.Models.CustomAttributes.CustomField type
        /// into List of Garletor.ProjectApi.Server.Model.CustomAttributes.CustomField type.
        /// </summary>
        /// <param name="customFields">An instance of List GARLETOR.ApiClientSDK.GS.Models.CustomAttributes.CustomField type.</param>
        /// <returns>A List of Garletor.ProjectApi.Server.Model.CustomAttributes.CustomField type.</returns>
        internal static List<Garletor.ProjectApi.Server.Model.CustomAttributes.CustomField> GetCustomFields(this List<GARLETOR.ApiClientSDK.GS.Models.CustomAttributes.CustomField> customFields)
        {
            // The result list is always a new list. Each source field becomes a new target object
            // with Id, PropertyDefinitionId, ResourceId and Value set from the source, and source
            // order is kept.
            var customFieldsList = new List<Garletor.ProjectApi.Server.Model.CustomAttributes.CustomField>();
            // customFields is not checked for null, so a null list throws NullReferenceException
            // when enumerated here. An empty list yields an empty result. A null element also
            // throws, as soon as its properties are read.
            foreach (var gsCustomField in customFields)
            {
                var customField = new Garletor.ProjectApi.Server.Model.CustomAttributes.CustomField
                {
                    Id = gsCustomField.Id,
                    PropertyDefinitionId = gsCustomField.PropertyDefinitionId,
                    ResourceId = gsCustomField.ResourceId,
                    Value = gsCustomField.Value
                };
                customFieldsList.Add(customField);
            }
            return customFieldsList;
        }
        /// <summary>
        /// Converts an instance of List GARLETOR.ApiClientSDK.GS.Models.CustomAttributes.ProjectCustomField type
        /// into List of Garletor.ProjectApi.Server.Model.CustomAttributes.ProjectCustomField type.
        /// </summary>
        /// <param name="customFields">An instance of List GARLETOR.ApiClientSDK.GS.Models.CustomAttributes.ProjectCustomField type.</param>
        /// <returns>A List of Garletor.ProjectApi.Server.Model.CustomAttributes.ProjectCustomField type.</returns>
        internal static List<Garletor.ProjectApi.Server.Model.CustomAttributes.ProjectCustomField> GetProjectCustomFields(this List<GARLETOR.ApiClientSDK.GS.Models.CustomAttributes.ProjectCustomField> customFields)
        {
            // Follows the same pattern as GetCustomFields and also carries PropertyDefinition
            // across. That value is assigned as it is, not converted into a server model type.
            var customFieldsList = new List<Garletor.ProjectApi.Server.Model.CustomAttributes.ProjectCustomField>();
            // As in GetCustomFields, a null list or a null element throws, and an empty list gives
            // an empty list.
            foreach (var gsCustomField in customFields)
            {
                var customField = new Garletor.ProjectApi.Server.Model.CustomAttributes.ProjectCustomField
                {
                    Id = gsCustomField.Id,
                    PropertyDefinition = gsCustomField.PropertyDefinition,
                    PropertyDefinitionId = gsCustomField.PropertyDefinitionId,
                    ResourceId = gsCustomField.ResourceId,
                    Value = gsCustomField.Value
                };
                customFieldsList.Add(customField);
            }
            return customFieldsList;
        }

        /// <summary>
        /// Converts an instance of GARLETOR.ApiClientSDK.GS.Models.CustomAttributes.DefinitionsList type
        /// into an instance of Garletor.ProjectApi.Server.Model.CustomAttributes.DefinitionsList type.
        /// </summary>
        /// <param name="definitionsList">An instance of GARLETOR.ApiClientSDK.GS.Models.CustomAttributes.DefinitionsList type.</param>
        /// <returns>An instance of Garletor.ProjectApi.Server.Model.CustomAttributes.DefinitionsList type.</returns>
        internal static Garletor.ProjectApi.Server.Model.CustomAttributes.DefinitionsList GetDefinitionsList(this GARLETOR.ApiClientSDK.GS.Models.CustomAttributes.DefinitionsList definitionsList)
        {
            // Items starts as an empty list, so callers can enumerate the result even when nothing
            // is copied from the source.
            var customDefinitionsList = new Garletor.ProjectApi.Server.Model.CustomAttributes.DefinitionsList { Items = new List<Garletor.ProjectApi.Server.Model.CustomAttributes.Definition>() };
            // The gate is the source Count, not Items. When Count is 0, Items is never read, so
            // the result keeps an empty Items list and Count stays at whatever the new target
            // object starts with. definitionsList itself is dereferenced here without a null
            // check.
            if (definitionsList.Count > 0)
            {
                // Each source Definition is rebuilt field by field. Schema and Default are
                // assigned as they are rather than converted.
                foreach (var gsDefinition in definitionsList.Items)
                {
                    var definition = new Garletor.ProjectApi.Server.Model.CustomAttributes.Definition
                    { 
                        Default = gsDefinition.Default,
                        Description = gsDefinition.Description,
                        Id = gsDefinition.Id,
                        IsFilterable = gsDefinition.IsFilterable,
                        IsHidden = gsDefinition.IsHidden,
                        IsReadOnly = gsDefinition.IsReadOnly,
                        Name = gsDefinition.Name,
                        ResourceTypeId = gsDefinition.ResourceTypeId,
                        Schema = gsDefinition.Schema,
                        TenantId = gsDefinition.TenantId
                    };
                    // Items are appended in source order, one target Definition per source
                    // Definition.
                    customDefinitionsList.Items.Add(definition);
                }
                // Count is copied from the source rather than taken from Items.Count. For example,
                // a source reporting Count 5 while holding 3 items gives a result with 3 items and
                // Count 5.
                customDefinitionsList.Count = definitionsList.Count;
            }
            return customDefinitionsList;
        }
        /// <summary>
        /// Converts an instance of GARLETOR.ApiClientSDK.GS.Models.ProjectTemplates.ProjectTemplateInfo[] type
        /// into instance of List Garletor.ProjectApi.Server.Model.ProjectTemplates.ProjectTemplateInfo type.
        /// </summary>
        /// <param name="projectTemplates">An instance of GARLETOR.ApiClientSDK.GS.Models.ProjectTemplates.ProjectTemplateInfo[] type.</param>
        /// <returns>An instance of List Garletor.ProjectApi.Server.Model.ProjectTemplates.ProjectTemplateInfo type.</returns>
        internal static List<Garletor.ProjectApi.Server.Model.ProjectTemplates.ProjectTemplateInfo> GetProjectTemplates(
            this GARLETOR.ApiClientSDK.GS.Models.ProjectTemplates.ProjectTemplateInfo[] projectTemplates)
        {
            // Only Name, Description, Id and OrganizationId are carried over for each template
            // summary.
            var templates = new List<Garletor.ProjectApi.Server.Model.ProjectTemplates.ProjectTemplateInfo>();
            // A null projectTemplates array is not checked and throws here. An empty array yields
            // an empty list.
            foreach (var t in projectTemplates)
            {
                templates.Add(new Garletor.ProjectApi.Server.Model.ProjectTemplates.ProjectTemplateInfo
                {
                    Name = t.Name,
                    Description = t.Description,
                    Id = t.Id,
                    OrganizationId = t.OrganizationId
                });
            }
            return templates;
        }
        /// <summary>
        /// Converts an instance of GARLETOR.ApiClientSDK.GS.Models.ProjectTemplates.ProjectTemplateDetails type
        /// into an instance of Garletor.ProjectApi.Server.Model.ProjectTemplates.ProjectTemplateDetails type.
        /// </summary>
        /// <param name="projectTemplateBody">An instance of GARLETOR.ApiClientSDK.GS.Models.ProjectTemplates.ProjectTemplateDetails type.</param>
        /// <returns>An instance of Garletor.ProjectApi.Server.Model.ProjectTemplates.ProjectTemplateDetails type.</returns>
        internal static Garletor.ProjectApi.Server.Model.ProjectTemplates.ProjectTemplateDetails GetProjectTemplateDetails(
            this GARLETOR.ApiClientSDK.GS.Models.ProjectTemplates.ProjectTemplateDetails projectTemplateBody)
        {
            // Each collection property uses ?. before Select, so a null collection on the source
            // stays null on the target instead of becoming an empty list. Non-null collections are
            // converted element by element through the leaf converters below, and ToList makes
            // that conversion run at once. A failing element therefore makes this whole call fail.
            // TargetLanguageCodes is passed through without projection, and projectTemplateBody
            // itself is not null-checked.
            return new Garletor.ProjectApi.Server.Model.ProjectTemplates.ProjectTemplateDetails()
            {
                EnableSegmentLockTask = projectTemplateBody.EnableSegmentLockTask,
                SegmentLockingSettings = projectTemplateBody.SegmentLockingSettings?.Select(s => s.GetSegmentLockingSetting()).ToList(),
                EnableGarletorXliffAnalysisReport = projectTemplateBody.EnableGarletorXliffAnalysisReport,
                SourceLanguageCode = projectTemplateBody.SourceLanguageCode,
                TargetLanguageCodes = projectTemplateBody.TargetLanguageCodes,
                TranslationMemories = projectTemplateBody.TranslationMemories?.Select(t => t.GetTranslationMemoryDetails()).ToList(),
                Termbases = projectTemplateBody.Termbases?.Select(t => t.GetTermbasesDetails()).ToList(),
                SubTaskTemplates = projectTemplateBody.SubTaskTemplates?.Select(s => new Garletor.ProjectApi.Server.Model.ProjectTemplates.SubTaskTemplate
                {
                    TaskTemplateIdField = s.TaskTemplateIdField
                }).ToList(),
                ProjectTranslationMemoryTaskSettings = GetTranslationMemoryTaskSettings(projectTemplateBody.ProjectTranslationMemoryTaskSettings),
                TargetLanguageSettingsBundles = projectTemplateBody.TargetLanguageSettingsBundles?.Select(t =>
                new Garletor.ProjectApi.Server.Model.ProjectTemplates.TargetLanguageSettingsBundle
                {
                    SettingsBundleGuid = t.SettingsBundleGuid,
                    TargetLanguageCode = t.TargetLanguageCode
                }).ToList()
            };
        }
        /// <summary>
        /// Converts an instance of GARLETOR.ApiClientSDK.GS.Models.ProjectTemplates.ProjectTranslationMemoryTaskSettings type
        /// into an instance of Garletor.ProjectApi.Server.Model.ProjectTemplates.ProjectTranslationMemoryTaskSettings type.
        /// </summary>
        /// <param name="projectTranslationMemoryTaskSettings">An instance of GARLETOR.ApiClientSDK.GS.Models.ProjectTemplates.ProjectTranslationMemoryTaskSettings type.</param>
        /// <returns>An instance of Garletor.ProjectApi.Server.Model.ProjectTemplates.ProjectTranslationMemoryTaskSettings type.</returns>
        internal static Garletor.ProjectApi.Server.Model.ProjectTemplates.ProjectTranslationMemoryTaskSettings GetTranslationMemoryTaskSettings(
            this GARLETOR.ApiClientSDK.GS.Models.ProjectTemplates.ProjectTranslationMemoryTaskSettings projectTranslationMemoryTaskSettings)
        {
            return projectTranslationMemoryTaskSettings == null ? null : new Garletor.ProjectApi.Server.Model.ProjectTemplates.ProjectTranslationMemoryTaskSettings();
        }
        /// <summary>
        /// Converts an instance of GARLETOR.ApiClientSDK.GS.Models.ProjectTemplates.TermbasesDetails type
        /// into an instance of Garletor.ProjectApi.Server.Model.ProjectTemplates.TermbasesDetails type.
        /// </summary>
        /// <param name="termbasesBody">An instance of GARLETOR.ApiClientSDK.GS.Models.ProjectTemplates.TermbasesDetails type.</param>
        /// <returns>An instance of Garletor.ProjectApi.Server.Model.ProjectTemplates.TermbasesDetails type.</returns>
        internal static Garletor.ProjectApi.Server.Model.ProjectTemplates.TermbasesDetails GetTermbasesDetails(this GARLETOR.ApiClientSDK.GS.Models.ProjectTemplates.TermbasesDetails termbasesBody)
        {
            // Languages is projected into new Language objects that carry only Name and Code, and
            // a null Languages stays null. termbasesBody is read without a null check, so a null
            // entry in Termbases throws while GetProjectTemplateDetails runs.
            return new Garletor.ProjectApi.Server.Model.ProjectTemplates.TermbasesDetails
            {
                Name = termbasesBody.Name,
                Entries = termbasesBody.Entries,
                Languages = termbasesBody.Languages?.Select(tb => new Garletor.ProjectApi.Server.Model.ProjectTemplates.Language{ Name = tb.Name, Code = tb.Code}).ToList(),
                Uri = termbasesBody.Uri,
                IsLocal = termbasesBody.IsLocal,
                IsFileBased = termbasesBody.IsFileBased,
                HasNoLanguageMapping = termbasesBody.HasNoLanguageMapping,
                IsDeleted = termbasesBody.IsDeleted,
                TermbaseId = termbasesBody.TermbaseId
            };
        }

        /// <summary>
        /// Converts an instance of GARLETOR.ApiClientSDK.GS.Models.ProjectTemplates.TranslationMemoryDetails type
        /// into an instance of Garletor.ProjectApi.Server.Model.ProjectTemplates.TranslationMemoryDetails type.
        /// </summary>
        /// <param name="translationMemoryBody">An instance of GARLETOR.ApiClientSDK.GS.Models.ProjectTemplates.TranslationMemoryDetails type.</param>
        /// <returns>An instance of Garletor.ProjectApi.Server.Model.ProjectTemplates.TranslationMemoryDetails type.</returns>
        internal static Garletor.ProjectApi.Server.Model.ProjectTemplates.TranslationMemoryDetails GetTranslationMemoryDetails(
            this GARLETOR.ApiClientSDK.GS.Models.ProjectTemplates.TranslationMemoryDetails translationMemoryBody)
        {
            // LangPairs is projected into LanguagePair objects with Source, Target and TuCount,
            // and a null LangPairs stays null. A null translationMemoryBody throws
            // NullReferenceException, which ends the enclosing GetProjectTemplateDetails call.
            return new Garletor.ProjectApi.Server.Model.ProjectTemplates.TranslationMemoryDetails
            {
                Name = translationMemoryBody.Name,
                TranslationMemoryId = translationMemoryBody.TranslationMemoryId,
                Uri = translationMemoryBody.Uri,
                LangPairs = translationMemoryBody.LangPairs?.Select(lp => new Garletor.ProjectApi.Server.Model.ProjectTemplates.LanguagePair
                {
                    Source = lp.Source,
                    Target = lp.Target,
                    TuCount = lp.TuCount
                }).ToList(),
                Scope = translationMemoryBody.Scope,
                IsForAllLanguagePairs = translationMemoryBody.IsForAllLanguagePairs,
                ParentUri = translationMemoryBody.ParentUri,
                IsDeleted = translationMemoryBody.IsDeleted,
                IsLocal = translationMemoryBody.IsLocal,
                OverrideParent = translationMemoryBody.OverrideParent
            };
        }
        /// <summary>
        /// Converts an instance of GARLETOR.ApiClientSDK.GS.Models.ProjectTemplates.SegmentLockingSetting type
        /// into an instance of Garletor.ProjectApi.Server.Model.ProjectTemplates.SegmentLockingSetting type.
        /// </summary>
        /// <param name="segmentLockingSetting">An instance of GARLETOR.ApiClientSDK.GS.Models.ProjectTemplates.SegmentLockingSetting type.</param>
        /// <returns>An instance of Garletor.ProjectApi.Server.Model.ProjectTemplates.SegmentLockingSetting type.</returns>
        internal static Garletor.ProjectApi.Server.Model.ProjectTemplates.SegmentLockingSetting GetSegmentLockingSetting(
            this GARLETOR.ApiClientSDK.GS.Models.ProjectTemplates.SegmentLockingSetting segmentLockingSetting)
        {
            // Copies the six locking criteria one to one. TranslationStatuses and
            // TranslationOrigins are assigned as they are, not projected. A null setting element
            // throws when its first property is read.
            return new Garletor.ProjectApi.Server.Model.ProjectTemplates.SegmentLockingSetting
            {
                UseAndCondition = segmentLockingSetting.UseAndCondition,
                TargetLanguage = segmentLockingSetting.TargetLanguage,
                TranslationStatuses = segmentLockingSetting.TranslationStatuses,
                TranslationOrigins = segmentLockingSetting.TranslationOrigins,
                Score = segmentLockingSetting.Score,
                Mtqe = segmentLockingSetting.Mtqe
            };
        }

        /// <summary>
        /// Converts an instance of GARLETOR.ApiClientSDK.GS.Models.ServerProjectValidity type
        /// into an instance of Garletor.ProjectApi.Server.Model.ServerProjectValidity type.
        /// </summary>
        /// <param name="validity">An instance of GARLETOR.ApiClientSDK.GS.Models.ServerProjectValidity type</param>
        /// <returns>An instance of Garletor.ProjectApi.Server.Model.ServerProjectValidity</returns>
        internal static Garletor.ProjectApi.Server.Model.ServerProjectValidity GetModelServerProjectValidity(
            this ServerProjectValidity validity)
        {
            // GetSynchronizationPackageInfo and GetServerProjectInformation both call this
            // mapping. Because it never throws, their Validity values always convert even when
            // their status values do not.
            switch (validity)
            {
                case ServerProjectValidity.Published:
                    return Garletor.ProjectApi.Server.Model.ServerProjectValidity.Published;
                case ServerProjectValidity.Publishing:
                    return Garletor.ProjectApi.Server.Model.ServerProjectValidity.Publishing;
                case ServerProjectValidity.Deleted:
                    return Garletor.ProjectApi.Server.Model.ServerProjectValidity.Deleted;
                case ServerProjectValidity.NoPermission:
                    return Garletor.ProjectApi.Server.Model.ServerProjectValidity.NoPermission;
                case ServerProjectValidity.Archived:
                    return Garletor.ProjectApi.Server.Model.ServerProjectValidity.Archived;
                // Any validity value not listed above is reported as Published rather than raising an
                // error. This differs from the status mappings below, which throw on unknown
                // values.
                default:
                    return Garletor.ProjectApi.Server.Model.ServerProjectValidity.Published;
            }
        }

        /// <summary>
        /// Convert an instance of GARLETOR.ApiClientSDK.GS.Models.FileVersion[] type into an instance of Garletor.ProjectApi.Server.Model.LanguageFileVersion[] type.
        /// </summary>
        /// <param name="serverResponse">An instance of GARLETOR.ApiClientSDK.GS.Models.FileVersion[] type.</param>
        /// <returns>An instance of Garletor.ProjectApi.Server.Model.LanguageFileVersion[] type.</returns>
        internal static Garletor.ProjectApi.Server.Model.LanguageFileVersion[] GetModelLanguageFileVersions(
            this GARLETOR.ApiClientSDK.GS.Models.FileVersion[] serverResponse)
        {
            // A null array returns null, unlike the custom-field converters, which throw on null.
            if (serverResponse == null) return null;
            var lfvList = new List<Garletor.ProjectApi.Server.Model.LanguageFileVersion>();
            // Every element must be non-null and hold parseable strings. DateTime.Parse reads
            // CreatedAt and LastModified using the current culture and throws FormatException on
            // unparseable text. Guid.Parse throws FormatException on a malformed FileId or
            // LanguageFileId. Both throw ArgumentNullException on null. Any such failure ends the
            // whole conversion, and no partial array is returned.
            foreach (var resp in serverResponse)
            {
                // VersionNumber is the only renamed field and comes from the source Version
                // property; PendingCheckIn and the text fields are copied as they are.
                lfvList.Add(new Garletor.ProjectApi.Server.Model.LanguageFileVersion
                {
                    CheckInComment = resp.CheckInComment,
                    CreatedAt = DateTime.Parse(resp.CreatedAt),
                    CreatedBy = resp.CreatedBy,
                    FileId = Guid.Parse(resp.FileId),
                    FileName = resp.FileName,
                    LanguageFileId = Guid.Parse(resp.LanguageFileId),
                    LastModified = DateTime.Parse(resp.LastModified),
                    VersionNumber = resp.Version,
                    PendingCheckIn = resp.PendingCheckIn
                });
            }
            // The list is built first and then turned into an array, so an empty input yields an
            // empty array, not null.
            return lfvList.ToArray();
        }

        /// <summary>
        /// Converts an instance of List GARLETOR.ApiClientSDK.GS.Models.Project type
        /// into an instance of IList Garletor.ProjectApi.Server.Model.ServerProject type.
        /// </summary>
        /// <param name="serverProjects">An instance of List GARLETOR.ApiClientSDK.GS.Models.Project type.</param>
        /// <returns>An instance of IList Garletor.ProjectApi.Server.Model.ServerProject type.</returns>
        internal static IList<Garletor.ProjectApi.Server.Model.ServerProject> GetModelServerProjects(
            this List<GARLETOR.ApiClientSDK.GS.Models.Project> serverProjects)
        {
            // A null list returns null, while an empty list returns an empty list.
            if (serverProjects == null) return null;
            var projects = new List<Garletor.ProjectApi.Server.Model.ServerProject>();
            foreach (var serverProject in serverProjects)
            {
                // ConvertProject returns null only for a null element, so null entries are
                // dropped: for example, [p1, null, p2] yields two projects. An unlisted Status in
                // any element throws from GetModelProjectStatus and ends the whole list
                // conversion, including projects already converted.
                var gsProject = ConvertProject(serverProject);
                if (gsProject != null)
                    projects.Add(gsProject);
            }
            return projects;
        }

        /// <summary>
        /// Convert an instance of GARLETOR.ApiClientSDK.GS.Models.Project type into an instance of Garletor.ProjectApi.Server.Model.ServerProject type.
        /// </summary>
        /// <param name="project">An instance of GARLETOR.ApiClientSDK.GS.Models.Project type.</param>
        /// <returns>An instance of Garletor.ProjectApi.Server.Model.ServerProject type.</returns>
        internal static Garletor.ProjectApi.Server.Model.ServerProject ConvertProject(this GARLETOR.ApiClientSDK.GS.Models.Project project)
        {
            // This guard also lets GetModelCustomer read project without its own null check when
            // it is reached from here.
            if (project == null) return null;
            var serverProject = new Garletor.ProjectApi.Server.Model.ServerProject();
            serverProject.ProjectId = project.ProjectId;
            serverProject.Name = project.Name;
            // Several target names differ from the source: Description comes from
            // ProjectDescription, OrganizationGuid from OrganizationId, SourceLanguageCode from
            // SourceLanguage and PublishedAt from PublishAt.
            serverProject.Description = project.ProjectDescription;
            // The customer is resolved from either the Customer object or the CustomerName string;
            // see GetModelCustomer for which one wins.
            serverProject.Customer = project.GetModelCustomer();
            serverProject.CreatedAt = project.CreatedAt;
            serverProject.CreatedBy = project.CreatedBy;
            serverProject.DueDate = project.DueDate;
            serverProject.CompletedAt = project.CompletedAt;
            serverProject.CompletedBy = project.CompletedBy;
            serverProject.OrganizationGuid = project.OrganizationId;
            serverProject.OrganizationPath = project.OrganizationPath;
            serverProject.SourceLanguageCode = project.SourceLanguage;
            // TargetLanguage is one comma-separated string, and Split(',') does not trim. So
            // "de-DE,fr-FR" gives ["de-DE", "fr-FR"], while "de-DE, fr-FR" gives ["de-DE", "
            // fr-FR"]. A null string leaves TargetLanguageCodes null, and an empty string gives an
            // array holding one empty string.
            serverProject.TargetLanguageCodes = project.TargetLanguage?.Split(',');
            // leave the project reference blank as we don't know the ProjectApi version of the project
            serverProject.Status = project.Status.GetModelProjectStatus();
            serverProject.IsSecure = project.IsSecure;
            serverProject.PublishedAt = project.PublishAt;
            return serverProject;
        }

        /// <summary>
        /// Converts an instance of GARLETOR.ApiClientSDK.GS.Models.Project type 
        /// into an instance of Garletor.ProjectApi.Server.Model.Customer type.
        /// </summary>
        /// <param name="project">An instance of GARLETOR.ApiClientSDK.GS.Models.Project type.</param>
        /// <returns>An instance of Garletor.ProjectApi.Server.Model.Customer type.</returns>
        internal static Garletor.ProjectApi.Server.Model.Customer GetModelCustomer(this GARLETOR.ApiClientSDK.GS.Models.Project project)
        {
            // A full Customer object takes precedence over CustomerName. Id and Email can only be
            // filled on this path. project is not null-checked here.
            if (project.Customer != null)
            {
                return new Garletor.ProjectApi.Server.Model.Customer
                {
                    Name = project.Customer.Name,
                    Email = project.Customer.Email,
                    Id = project.Customer.Id,
                };
            }
            else if (!string.IsNullOrEmpty(project.CustomerName))
            {
                // This is the fallback when only a name string is present. The result has Name
                // set, and Email and Id are left at their defaults.
                return new Garletor.ProjectApi.Server.Model.Customer
                {
                    Name = project.CustomerName
                };
            }

            // Reached when there is no Customer object and CustomerName is null or empty, so
            // ServerProject.Customer is then null.
            return null;
        }

        /// <summary>
        /// Convert an instance of GARLETOR.ApiClientSDK.GS.Models.ProjectStatus type
        /// into an instance of Garletor.ProjectApi.Server.Model.ProjectStatus type.
        /// </summary>
        /// <param name="projectStatus">An instance of GARLETOR.ApiClientSDK.GS.Models.ProjectStatus type.</param>
        /// <returns>An instance of Garletor.ProjectApi.Server.Model.ProjectStatus type.</returns>
        internal static Garletor.ProjectApi.Server.Model.ProjectStatus GetModelProjectStatus(this GARLETOR.ApiClientSDK.GS.Models.ProjectStatus projectStatus)
        {
            // Maps by meaning rather than by name: Pending becomes Planned, Started becomes
            // InProgress, Detached becomes Delivered and Archived becomes Cancelled. Only
            // Completed keeps its name.
            switch (projectStatus)
            {
                case ProjectStatus.Pending:
                    return Garletor.ProjectApi.Server.Model.ProjectStatus.Planned;
                case ProjectStatus.Started:
                    return Garletor.ProjectApi.Server.Model.ProjectStatus.InProgress;
                case ProjectStatus.Detached:
                    return Garletor.ProjectApi.Server.Model.ProjectStatus.Delivered;
                case ProjectStatus.Completed:
                    return Garletor.ProjectApi.Server.Model.ProjectStatus.Completed;
                case ProjectStatus.Archived:
                    return Garletor.ProjectApi.Server.Model.ProjectStatus.Cancelled;
                default:
                    // Any other value, including an integer cast to the enum that it does not
                    // define, throws ArgumentOutOfRangeException with parameter name
                    // projectStatus. Through ConvertProject, this failure ends
                    // GetModelServerProjects and GetServerProjectInformation for every element.
                    throw new ArgumentOutOfRangeException(nameof(projectStatus));
            }
        }

        /// <summary>
        /// Convert an instance of GARLETOR.ApiClientSDK.GS.Models.SynchronizationPackageDownloadInfo type
        /// into an instance of Garletor.ProjectApi.Server.Model.SynchronizationPackageInfo type.
        /// </summary>
        /// <param name="result">An instance of GARLETOR.ApiClientSDK.GS.Models.SynchronizationPackageDownloadInfo type. </param>
        /// <returns>An instance of Garletor.ProjectApi.Server.Model.SynchronizationPackageInfo type.</returns>
        internal static Garletor.ProjectApi.Server.Model.SynchronizationPackageInfo GetSynchronizationPackageInfo(
            this GARLETOR.ApiClientSDK.GS.Models.SynchronizationPackageDownloadInfo result)
        {
            // A null download info yields null rather than an object with empty fields.
            if (result == null)
                return null;

            // PackageManifestTimeStamp is carried into NewPackageTimeStamp unchanged. Validity
            // goes through GetModelServerProjectValidity, which never throws, so once result is
            // non-null this converter cannot fail on an unknown validity.
            return new Garletor.ProjectApi.Server.Model.SynchronizationPackageInfo
            {
                NewPackageTimeStamp = result.PackageManifestTimeStamp,
                Validity = result.Validity.GetModelServerProjectValidity()
            };
        }

        /// <summary>
        /// Convert an instance of List GARLETOR.ApiClientSDK.GS.Models.FilePhase type
        /// into an instance of Garletor.ProjectApi.Server.Model.ProjectPhaseInfo[] type.
        /// </summary>
        /// <param name="projectPhaseInfo">An instance of List GARLETOR.ApiClientSDK.GS.Models.FilePhase type.</param>
        /// <returns>An instance of Garletor.ProjectApi.Server.Model.ProjectPhaseInfo[] type.</returns>
        internal static Garletor.ProjectApi.Server.Model.ProjectPhaseInfo[] GetModelFromFilePhases(this List<GARLETOR.ApiClientSDK.GS.Models.FilePhase> projectPhaseInfo)
        {
            // A null list returns null, and an empty list returns an empty array.
            if (projectPhaseInfo == null) return null;
            var filters = new List<Garletor.ProjectApi.Server.Model.ProjectPhaseInfo>();
            foreach (var filePhaseResponse in projectPhaseInfo)
            {
                // Order is copied but not used to sort, so phases keep the source list order. A
                // null element throws when its CustomName is read.
                filters.Add(new Garletor.ProjectApi.Server.Model.ProjectPhaseInfo
                {
                    CustomName = filePhaseResponse.CustomName,
                    Description = filePhaseResponse.Description,
                    Name = filePhaseResponse.Name,
                    Order = filePhaseResponse.Order,
                    ProjectPhaseId = filePhaseResponse.ProjectPhaseId
                });
            }
            // The list is turned into an array only after every phase has been converted.
            return filters.ToArray();

        }

        /// <summary>
        /// Convert an instance of GARLETOR.ApiClientSDK.GS.Models.PublishOperationStatusInfo type
        /// into an instance of Garletor.ProjectApi.Server.Model.AsyncServerOperation type.
        /// </summary>
        /// <param name="publishOperationStatusInfo">An instance of GARLETOR.ApiClientSDK.GS.Models.PublishOperationStatusInfo type.</param>
        /// <returns>An instance of Garletor.ProjectApi.Server.Model.AsyncServerOperation type.</returns>
        public static Garletor.ProjectApi.Server.Model.AsyncServerOperation GetModelFromPublishOperationStatusInfo(this GARLETOR.ApiClientSDK.GS.Models.PublishOperationStatusInfo publishOperationStatusInfo)
        {
            // A null status info yields null, so callers must handle a missing operation.
            if (publishOperationStatusInfo == null)
                return null;
            // The method is declared public, but its class is internal, so it can only be reached
            // within the assembly. Status goes through GetPublishProjectStatusFrom, which throws
            // for unlisted values after the null check has passed.
            return new Garletor.ProjectApi.Server.Model.AsyncServerOperation
            {
                CurrentOperationDescription = publishOperationStatusInfo.Description,
                ErrorMessage = publishOperationStatusInfo.ErrorMessage,
                PercentComplete = publishOperationStatusInfo.PercentComplete,
                Status = publishOperationStatusInfo.Status.GetPublishProjectStatusFrom()
            };
        }

        /// <summary>
        /// Convert an instance of GARLETOR.ApiClientSDK.GS.Models.PublishProjectStatus type
        /// into an instance of Garletor.ProjectApi.Server.Model.AsyncServerOperationStatus type.
        /// </summary>
        /// <param name="status">An instance of GARLETOR.ApiClientSDK.GS.Models.PublishProjectStatus type.</param>
        /// <returns>An instance of Garletor.ProjectApi.Server.Model.AsyncServerOperationStatus type.</returns>
        internal static Garletor.ProjectApi.Server.Model.AsyncServerOperationStatus GetPublishProjectStatusFrom(
    this GARLETOR.ApiClientSDK.GS.Models.PublishProjectStatus status)
        {
            switch (status)
            {
                // A scheduled publish is reported as NotStarted, so callers cannot tell a queued
                // publish from one that has not been requested.
                case PublishProjectStatus.Scheduled:
                    return Garletor.ProjectApi.Server.Model.AsyncServerOperationStatus.NotStarted;
                // Uploading maps to InProgress and Publishing maps to Processing. This is the only
                // place in the class that yields Processing, because ConvertStatus never produces
                // it.
                case PublishProjectStatus.Uploading:
                    return Garletor.ProjectApi.Server.Model.AsyncServerOperationStatus.InProgress;
                case PublishProjectStatus.Publishing:
                    return Garletor.ProjectApi.Server.Model.AsyncServerOperationStatus.Processing;
                case PublishProjectStatus.Completed:
                    return Garletor.ProjectApi.Server.Model.AsyncServerOperationStatus.Completed;
                case PublishProjectStatus.Cancelling:
                    return Garletor.ProjectApi.Server.Model.AsyncServerOperationStatus.Cancelling;
                case PublishProjectStatus.Cancelled:
                    return Garletor.ProjectApi.Server.Model.AsyncServerOperationStatus.Cancelled;
                case PublishProjectStatus.Error:
                    return Garletor.ProjectApi.Server.Model.AsyncServerOperationStatus.Failed;
                default:
                    // Any other value throws ArgumentOutOfRangeException with parameter name
                    // status, which GetModelFromPublishOperationStatusInfo passes on to its
                    // caller.
                    throw new ArgumentOutOfRangeException(nameof(status));
            }
        }

        /// <summary>
        /// Builds one ServerProjectInfo per publishing record by combining the project conversion,
        /// the publishing-state conversion and the validity mapping. ToArray runs the Select
        /// immediately, so a null element or an unlisted project or publishing status throws here
        /// and no partial array is returned. A null Project or PublishProjectInfo on a record gives
        /// a null property rather than an error. A null input array returns null.
        /// </summary>
        internal static Garletor.ProjectApi.Server.Model.ServerProjectInfo[] GetServerProjectInformation(this GARLETOR.ApiClientSDK.GS.Models.ProjectPublishingInformation[] input)
        {
            if (input == null)
                return null;
            return input.Select(r => new Garletor.ProjectApi.Server.Model.ServerProjectInfo
            {
                Project = ConvertProject(r.Project),
                ProjectId = r.ProjectId,
                PublishProjectInfo = ConvertProjectInfo(r.PublishProjectInfo),
                Validity = r.Validity.GetModelServerProjectValidity()
            }).ToArray();
        }

        /// <summary>
        /// Produces the same AsyncServerOperation type as GetModelFromPublishOperationStatusInfo
        /// but reads a ProjectPublishingState. Its description comes from
        /// CurrentOperationDescription, and its status is mapped through ConvertStatus instead of
        /// GetPublishProjectStatusFrom.
        /// </summary>
        private static Garletor.ProjectApi.Server.Model.AsyncServerOperation ConvertProjectInfo(this GARLETOR.ApiClientSDK.GS.Models.ProjectPublishingState publishProjectInfo)
        {
            if (publishProjectInfo == null)
                return null;
            return new Garletor.ProjectApi.Server.Model.AsyncServerOperation
            {
                CurrentOperationDescription = publishProjectInfo.CurrentOperationDescription,
                ErrorMessage = publishProjectInfo.ErrorMessage,
                PercentComplete = publishProjectInfo.PercentComplete,
                Status = publishProjectInfo.Status.ConvertStatus()
            };
        }

        /// <summary>
        /// Covers six target statuses by matching names, except Pending. Processing is never
        /// produced here.
        /// </summary>
        private static Garletor.ProjectApi.Server.Model.AsyncServerOperationStatus ConvertStatus(this GARLETOR.ApiClientSDK.GS.Models.PublishingState status)
        {
            switch (status)
            {
                // Pending maps to NotStarted, just as Scheduled does in
                // GetPublishProjectStatusFrom.
                case PublishingState.Pending:
                    return Garletor.ProjectApi.Server.Model.AsyncServerOperationStatus.NotStarted;
                case PublishingState.InProgress:
                    return Garletor.ProjectApi.Server.Model.AsyncServerOperationStatus.InProgress;
                case PublishingState.Cancelling:
                    return Garletor.ProjectApi.Server.Model.AsyncServerOperationStatus.Cancelling;
                case PublishingState.Cancelled:
                    return Garletor.ProjectApi.Server.Model.AsyncServerOperationStatus.Cancelled;
                case PublishingState.Completed:
                    return Garletor.ProjectApi.Server.Model.AsyncServerOperationStatus.Completed;
                // Failed keeps its name here, whereas the publish-status mapping reaches Failed
                // from Error.
                case PublishingState.Failed:
                    return Garletor.ProjectApi.Server.Model.AsyncServerOperationStatus.Failed;
                // Unlisted publishing states throw ArgumentOutOfRangeException. This state type
                // has no validation value.
                default:
                    throw new ArgumentOutOfRangeException(nameof(status));
            }
        }
    }
}
