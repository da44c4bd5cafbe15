/*
 * Copies project-server model objects into the matching client SDK models, property by property,
 * so server data can be handed to SDK code. The top-level converters call the smaller ones for
 * each nested object. Template bodies pass through the segment-locking, translation-memory and
 * termbase converters. Project files go to language files, then to file versions and statistics,
 * and finally to count data. Enum values are mapped with switch statements. No state is kept
 * between calls, and each call builds new SDK objects, but the converters treat null input
 * differently: some return null, some substitute empty collections, and some throw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GARLETOR.ApiClientSDK.GS.Models;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Converters
{
    internal static class ProjectServerModelToGSModelConverter
    {
        #region template

        /// <summary>
        /// Returns null for a null body, but Settings is read without a null check, so a body whose
        /// Settings is null throws NullReferenceException. Each of the three settings lists becomes
        /// an empty list when the source list is null, so the SDK template always carries non-null
        /// lists. Null items inside SegmentLockingSettings come through as null entries, because
        /// GetGSSegmentLockingSetting returns null for them.
        /// </summary>
        internal static GARLETOR.ApiClientSDK.GS.Models.ProjectTemplates.TemplateBody GSTemplateBody(this Garletor.ProjectApi.Server.Model.ProjectTemplates.TemplateBody templateBody)
        {
            if (templateBody is null)
            {
                return null;
            }
            return new GARLETOR.ApiClientSDK.GS.Models.ProjectTemplates.TemplateBody
            {
                Name = templateBody.Name,
                Description = templateBody.Description,
                ImportedXml = templateBody.ImportedXml,
                OrganizationId = templateBody.OrganizationId,
                Number = templateBody.Number,
                Rg = templateBody.Rg,
                Settings = new GARLETOR.ApiClientSDK.GS.Models.ProjectTemplates.TemplateSettings
                {
                    EnableSegmentLockTask = templateBody.Settings.EnableSegmentLockTask,
                    SegmentLockingSettings = templateBody.Settings.SegmentLockingSettings?.Select(s => s.GetGSSegmentLockingSetting()).ToList() ?? new List<GARLETOR.ApiClientSDK.GS.Models.ProjectTemplates.SegmentLockingSetting>(),
                    EnableGarletorXliffAnalysisReport = templateBody.Settings.EnableGarletorXliffAnalysisReport,
                    SourceLanguageCode = templateBody.Settings.SourceLanguageCode,
                    TargetLanguageCodes = templateBody.Settings.TargetLanguageCodes,
                    TranslationMemories = templateBody.Settings.TranslationMemories?.Select(t => t.GetGSTranslationMemorySettings()).ToList() ?? new List<GARLETOR.ApiClientSDK.GS.Models.ProjectTemplates.TranslationMemorySettings>(),
                    Termbases = templateBody.Settings.Termbases?.Select(t => t.GetGSTermbaseSettings()).ToList() ?? new List<GARLETOR.ApiClientSDK.GS.Models.ProjectTemplates.TermbaseSettings>()
                }
            };
        }

        /// <summary>
        /// Has no null guard, so a null entry in a template's Termbases list throws here. Languages
        /// is rebuilt keeping only Code and Name for each entry, and a null source list becomes an
        /// empty list instead of null.
        /// </summary>
        internal static GARLETOR.ApiClientSDK.GS.Models.ProjectTemplates.TermbaseSettings GetGSTermbaseSettings(this Garletor.ProjectApi.Server.Model.ProjectTemplates.TermbaseSettings termbaseSettings)
        {
            return new GARLETOR.ApiClientSDK.GS.Models.ProjectTemplates.TermbaseSettings
            {
                Entries = termbaseSettings.Entries,
                HasNoLanguageMapping = termbaseSettings.HasNoLanguageMapping,
                Id = termbaseSettings.Id,
                IsDeleted = termbaseSettings.IsDeleted,
                IsFileBased = termbaseSettings.IsFileBased,
                IsLocal = termbaseSettings.IsLocal,
                Languages = termbaseSettings.Languages?.Select(l => new GARLETOR.ApiClientSDK.GS.Models.ProjectTemplates.Language { Code = l.Code, Name = l.Name }).ToList() ?? new List<GARLETOR.ApiClientSDK.GS.Models.ProjectTemplates.Language>(),
                Name = termbaseSettings.Name,
                TermbaseId = termbaseSettings.TermbaseId,
                Uri = termbaseSettings.Uri
            };
        }

        /// <summary>
        /// Copies four fields and has no null guard, so a null entry in the TranslationMemories
        /// list throws NullReferenceException.
        /// </summary>
        internal static GARLETOR.ApiClientSDK.GS.Models.ProjectTemplates.TranslationMemorySettings GetGSTranslationMemorySettings(this Garletor.ProjectApi.Server.Model.ProjectTemplates.TranslationMemorySettings translationMemorySettings)
        {
            return new GARLETOR.ApiClientSDK.GS.Models.ProjectTemplates.TranslationMemorySettings
            {
                Id = translationMemorySettings.Id,
                OverrideParent = translationMemorySettings.OverrideParent,
                Scope = translationMemorySettings.Scope,
                Uri = translationMemorySettings.Uri
            };
        }

        /// <summary>
        /// Null-tolerant, unlike the termbase and translation-memory converters, so the Select in
        /// GSTemplateBody carries null entries through as null instead of failing.
        /// </summary>
        internal static GARLETOR.ApiClientSDK.GS.Models.ProjectTemplates.SegmentLockingSetting GetGSSegmentLockingSetting(this Garletor.ProjectApi.Server.Model.ProjectTemplates.SegmentLockingSetting segmentLockingSetting)
        {
            if (segmentLockingSetting is null)
            {
                return null;
            }
            return new GARLETOR.ApiClientSDK.GS.Models.ProjectTemplates.SegmentLockingSetting
            {
                UseAndCondition = segmentLockingSetting.UseAndCondition,
                TargetLanguage = segmentLockingSetting.TargetLanguage,
                TranslationStatuses = segmentLockingSetting.TranslationStatuses,
                TranslationOrigins = segmentLockingSetting.TranslationOrigins,
                Score = segmentLockingSetting.Score,
                Mtqe = segmentLockingSetting.Mtqe
            };
        }

        #endregion

        #region TaskDetails

        /// <summary>
        /// A null assignment returns null, and null LanguageFiles gives null Files, because the
        /// array converter also returns null.
        /// </summary>
        internal static GARLETOR.ApiClientSDK.GS.Models.AssignmentInfo GetGSAssignmentInfo(this Garletor.ProjectApi.Server.Model.AssignmentInfo assignmentInfo)
        {
            if (assignmentInfo is null)
            {
                return null;
            }
            return new GARLETOR.ApiClientSDK.GS.Models.AssignmentInfo
            {
                Comment = assignmentInfo.Comment,
                Files = assignmentInfo.LanguageFiles.GetGSLanguageFilesAssigmentsInfo()
            };
        }

        /// <summary>
        /// Builds one SDK entry per input entry, in the same order, so an empty array gives an
        /// empty array. The server names ProjectPhaseId and AssigneeProjectUsers are copied into
        /// PhaseId and AssignedUsers. A null element throws.
        /// </summary>
        internal static GARLETOR.ApiClientSDK.GS.Models.LanguageFileAssignmentInfo[] GetGSLanguageFilesAssigmentsInfo(this Garletor.ProjectApi.Server.Model.LanguageFileAssignmentInfo[] languageFiles)
        {
            if (languageFiles is null)
            {
                return null;
            }
            var gsAssignmentInfos = new List<GARLETOR.ApiClientSDK.GS.Models.LanguageFileAssignmentInfo>();
            foreach (var languageFileAssignmentInfo in languageFiles)
            {
                gsAssignmentInfos.Add(new GARLETOR.ApiClientSDK.GS.Models.LanguageFileAssignmentInfo
                {
                    LanguageFileId = languageFileAssignmentInfo.LanguageFileId,
                    PhaseId = languageFileAssignmentInfo.ProjectPhaseId,
                    DueDate = languageFileAssignmentInfo.DueDate,
                    AssignedUsers = languageFileAssignmentInfo.AssigneeProjectUsers,
                });
            }

            return gsAssignmentInfos.ToArray();
        }

        /// <summary>
        /// NewLanguageFileInfo is read without a null-conditional, so a null array makes LINQ
        /// Select throw ArgumentNullException. The role goes through GetGSProjectFileRole, which
        /// falls back to Translatable for unmatched values.
        /// </summary>
        internal static GARLETOR.ApiClientSDK.GS.Models.ProjectFileInfo GetGSProjectFileInfo(this Garletor.ProjectApi.Server.Model.ProjectFileInfo projectFileInfo)
        {
            return new GARLETOR.ApiClientSDK.GS.Models.ProjectFileInfo
            {
                ProjectFileId = projectFileInfo.ProjectFileId,
                Name = projectFileInfo.Name,
                Path = projectFileInfo.Path,
                Role = projectFileInfo.Role.GetGSProjectFileRole(),
                FilterDefinition = projectFileInfo.FilterDefinition,
                NewLanguageFileInfo = projectFileInfo.NewLanguageFileInfo.Select(ni => ni.GetGSLanguageFileInfo()).ToArray(),
            };
        }

        /// <summary>
        /// AnalysisStatistics and NewFileVersions stay null when the source is null. They do not
        /// become empty, unlike the template lists, so SDK consumers must expect null here.
        /// </summary>
        internal static GARLETOR.ApiClientSDK.GS.Models.LanguageFileInfo GetGSLanguageFileInfo(this Garletor.ProjectApi.Server.Model.LanguageFileInfo languageFileInfo)
        {
            return new GARLETOR.ApiClientSDK.GS.Models.LanguageFileInfo
            {
                LanguageFileId = languageFileInfo.LanguageFileId,
                LanguageCode = languageFileInfo.LanguageCode,
                MergeState = languageFileInfo.MergeState.GetGSMergeState(),
                AnalysisStatistics = languageFileInfo.AnalysisStatistics?.GetGSAnalysisStatistics(),
                NewFileVersions = languageFileInfo.NewFileVersions?.Select(nf => nf.GetGSFileVersionInfo()).ToArray(),
                ChildLanguageFileIds = languageFileInfo.ChildLanguageFileIds,
            };
        }

        /// <summary>
        /// ConfirmationStatistics is converted only when present. LocalFilePath and the other
        /// scalar fields are carried over unchanged.
        /// </summary>
        internal static GARLETOR.ApiClientSDK.GS.Models.FileVersionInfo GetGSFileVersionInfo(this Garletor.ProjectApi.Server.Model.FileVersionInfo fileVersionInfo)
        {
            return new GARLETOR.ApiClientSDK.GS.Models.FileVersionInfo
            {
                FileId = fileVersionInfo.FileId,
                VersionNumber = fileVersionInfo.VersionNumber,
                TimeStamp = fileVersionInfo.TimeStamp,
                Size = fileVersionInfo.Size,
                FileName = fileVersionInfo.FileName,
                Comment = fileVersionInfo.Comment,
                ConfirmationStatistics = fileVersionInfo.ConfirmationStatistics?.GetGSConfirmationStatistics(),
                LocalFilePath = fileVersionInfo.LocalFilePath
            };
        }

        /// <summary>
        /// Each single bucket that is null stays null. Fuzzy holds several count buckets and is
        /// converted element by element. For example, a source with three fuzzy entries gives an
        /// SDK array of three, and a null Fuzzy stays null.
        /// </summary>
        internal static GARLETOR.ApiClientSDK.GS.Models.AnalysisStatistics GetGSAnalysisStatistics(this Garletor.ProjectApi.Server.Model.AnalysisStatistics analysisStatistics)
        {
            return new GARLETOR.ApiClientSDK.GS.Models.AnalysisStatistics
            {
                New = analysisStatistics.New?.GetGSCountData(),
                Exact = analysisStatistics.Exact?.GetGSCountData(),
                Perfect = analysisStatistics.Perfect?.GetGSCountData(),
                InContextExact = analysisStatistics.InContextExact?.GetGSCountData(),
                Repeated = analysisStatistics.Repeated?.GetGSCountData(),
                Total = analysisStatistics.Total?.GetGSCountData(),
                Fuzzy = analysisStatistics.Fuzzy?.Select(f => f.GetGSCountData()).ToArray(),
                UpdateExistingWordCounts = analysisStatistics.UpdateExistingWordCounts,
                UpdateExistingAnalysisStatistics = analysisStatistics.UpdateExistingAnalysisStatistics,
                NewBaseline = analysisStatistics.NewBaseline?.GetGSCountData(),
                NewLearnings = analysisStatistics.NewLearnings?.GetGSCountData()
            };
        }


        /// <summary>
        /// Maps the three known merge states one to one, by name.
        /// </summary>
        internal static GARLETOR.ApiClientSDK.GS.Models.MergeState GetGSMergeState(this Garletor.ProjectApi.Server.Model.MergeState mergeState)
        {
            switch (mergeState)
            {
                case Garletor.ProjectApi.Server.Model.MergeState.NotMerged:
                    return GARLETOR.ApiClientSDK.GS.Models.MergeState.NotMerged;
                case Garletor.ProjectApi.Server.Model.MergeState.Merged:
                    return GARLETOR.ApiClientSDK.GS.Models.MergeState.Merged;
                case Garletor.ProjectApi.Server.Model.MergeState.Split:
                    return GARLETOR.ApiClientSDK.GS.Models.MergeState.Split;
            }

            // Any value not matched above, such as an integer cast to the enum that matches none
            // of the three cases, fails loudly here rather than being guessed.
            throw new ArgumentOutOfRangeException(nameof(mergeState));
        }

        /// <summary>
        /// Maps the five named roles one to one. Unlike GetGSMergeState, it does not throw on a
        /// value it does not recognise.
        /// </summary>
        internal static GARLETOR.ApiClientSDK.GS.Models.ProjectFileRole GetGSProjectFileRole(this Garletor.ProjectApi.Server.Model.ProjectFileRole role)
        {
            switch (role)
            {
                case Garletor.ProjectApi.Server.Model.ProjectFileRole.Translatable:
                    return GARLETOR.ApiClientSDK.GS.Models.ProjectFileRole.Translatable;
                case Garletor.ProjectApi.Server.Model.ProjectFileRole.Localizable:
                    return GARLETOR.ApiClientSDK.GS.Models.ProjectFileRole.Localizable;
                case Garletor.ProjectApi.Server.Model.ProjectFileRole.Reference:
                    return GARLETOR.ApiClientSDK.GS.Models.ProjectFileRole.Reference;
                case Garletor.ProjectApi.Server.Model.ProjectFileRole.Auxiliary:
                    return GARLETOR.ApiClientSDK.GS.Models.ProjectFileRole.Auxiliary;
                case Garletor.ProjectApi.Server.Model.ProjectFileRole.Unknown:
                    return GARLETOR.ApiClientSDK.GS.Models.ProjectFileRole.Unknown;
            }
            // An unmatched role is reported as Translatable, so it cannot be told apart from a
            // real Translatable file after conversion.
            return GARLETOR.ApiClientSDK.GS.Models.ProjectFileRole.Translatable;
        }

        /// <summary>
        /// The statistics object itself must not be null, but each bucket may be. GetGSCountData is
        /// an extension method, so calling it on a null bucket runs its null check and yields null
        /// instead of throwing.
        /// </summary>
        internal static GARLETOR.ApiClientSDK.GS.Models.ConfirmationStatistics GetGSConfirmationStatistics(this Garletor.ProjectApi.Server.Model.ConfirmationStatistics confirmationStatistics)
        {
            return new GARLETOR.ApiClientSDK.GS.Models.ConfirmationStatistics
            {
                Unspecified = confirmationStatistics.Unspecified.GetGSCountData(),
                Draft = confirmationStatistics.Draft.GetGSCountData(),
                Translated = confirmationStatistics.Translated.GetGSCountData(),
                ApprovedTranslation = confirmationStatistics.ApprovedTranslation.GetGSCountData(),
                RejectedTranslation = confirmationStatistics.RejectedTranslation.GetGSCountData(),
                ApprovedSignOff = confirmationStatistics.ApprovedSignOff.GetGSCountData(),
                RejectedSignOff = confirmationStatistics.RejectedSignOff.GetGSCountData(),
            };
        }

        /// <summary>
        /// Returns null for null input. That lets callers such as GetGSConfirmationStatistics
        /// invoke it directly on possibly-null buckets. Characters, words, segments, tags and
        /// placeables are copied as they are.
        /// </summary>
        internal static GARLETOR.ApiClientSDK.GS.Models.CountData GetGSCountData(this Garletor.ProjectApi.Server.Model.CountData countData)
        {
            if (countData is null)
            {
                return null;
            }
            return new GARLETOR.ApiClientSDK.GS.Models.CountData
            {
                Characters = countData.Characters,
                Words = countData.Words,
                Segments = countData.Segments,
                Tags = countData.Tags,
                Placeables = countData.Placeables
            };
        }

        /// <summary>
        /// Only the first phase operation is used. For example, given two operations, the result
        /// holds the comment and file phases of element 0, and element 1 is ignored. An empty array
        /// throws IndexOutOfRangeException, and a null array throws NullReferenceException.
        /// </summary>
        internal static GARLETOR.ApiClientSDK.GS.Models.ProjectPhaseOperation GetProjectPhaseOperationFrom(this Garletor.ProjectApi.Server.Model.PhaseOperationInfo[] phaseOperations)
        {
            return new GARLETOR.ApiClientSDK.GS.Models.ProjectPhaseOperation
            {
                Comment = phaseOperations[0]?.Comment,
                Files = GetLanguageFilePhaseInfo(phaseOperations[0]?.LanguageFilePhases)
            };
        }

        /// <summary>
        /// Not an extension method; it is called directly by GetProjectPhaseOperationFrom. It
        /// returns a new list with one LanguageFilePhase per input entry, in input order.
        /// </summary>
        internal static ICollection<GARLETOR.ApiClientSDK.GS.Models.LanguageFilePhase> GetLanguageFilePhaseInfo(Garletor.ProjectApi.Server.Model.LanguageFilePhaseInfo[] languageFilePhases)
        {
            var l = new List<GARLETOR.ApiClientSDK.GS.Models.LanguageFilePhase>();

            // A null array is treated as empty, so the result is an empty list rather than null.
            foreach (var lpi in languageFilePhases ?? Enumerable.Empty<Garletor.ProjectApi.Server.Model.LanguageFilePhaseInfo>())
            {
                // Only the file id and phase id are carried over, with ProjectPhaseId renamed to
                // PhaseId.
                l.Add(new GARLETOR.ApiClientSDK.GS.Models.LanguageFilePhase
                {
                    LanguageFileId = lpi.LanguageFileId,
                    PhaseId = lpi.ProjectPhaseId
                });
            }

            return l;
        }
        #endregion
    }
}
