/*
 * Translates project server model objects into the matching project server contract objects
 * through static extension methods, so a caller can convert a whole model graph with one call on
 * its root. Array and object converters return null for a null input. Otherwise they build new
 * contract instances field by field and keep the input order. Compound converters call the smaller
 * ones, so a project file array flows down through language files, analysis statistics and file
 * versions to count data. Enum converters map value by value: project status falls back to
 * Undefined, while file role, file action, language file action and merge state throw
 * ArgumentOutOfRangeException for a value they do not list. No state is kept between calls, so the
 * methods can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

using Garletor.ProjectApi.Server.Model;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Converters
{
    /// <summary>
    /// Contains all the conversions from project server model object to project server contract objects.
    /// </summary>
    internal static class ProjectServerModelsToContractConverter
    {
        /// <summary>
        /// Converts <see cref="ProjectStatus"/> to <see cref="Garletor.StudioServer.ProjectServer.Contracts.ProjectStatus"/>.
        /// </summary>
        /// <param name="projectStatus">The <see cref="ProjectStatus"/> object; may be null.</param>
        /// <returns>The <see cref="Garletor.StudioServer.ProjectServer.Contracts.ProjectStatus"/> object.</returns>
        internal static Garletor.StudioServer.ProjectServer.Contracts.ProjectStatus GetContractProjectStatus(this ProjectStatus projectStatus)
        {
            // Each listed model status maps to the contract member of the same name. The match is
            // by case label, not by numeric value, so the two enums may number their members
            // differently.
            switch (projectStatus)
            {
                case ProjectStatus.NotStarted:
                    return Garletor.StudioServer.ProjectServer.Contracts.ProjectStatus.NotStarted;
                case ProjectStatus.Completed:
                    return Garletor.StudioServer.ProjectServer.Contracts.ProjectStatus.Completed;
                case ProjectStatus.Cancelled:
                    return Garletor.StudioServer.ProjectServer.Contracts.ProjectStatus.Cancelled;
                case ProjectStatus.InProgress:
                    return Garletor.StudioServer.ProjectServer.Contracts.ProjectStatus.InProgress;
                case ProjectStatus.Rejected:
                    return Garletor.StudioServer.ProjectServer.Contracts.ProjectStatus.Rejected;
                // Any value not listed above, such as an integer cast to the enum, becomes
                // Undefined instead of throwing. This makes it the only enum converter here that
                // never throws.
                default:
                    return Garletor.StudioServer.ProjectServer.Contracts.ProjectStatus.Undefined;
            }
        }

        /// <summary>
        /// Converts <see cref="AssignmentInfo"/> to <see cref="Garletor.StudioServer.ProjectServer.Contracts.AssignmentInfo"/>.
        /// </summary>
        /// <param name="assignment">The <see cref="AssignmentInfo"/> object; may be null.</param>
        /// <returns>The <see cref="Garletor.StudioServer.ProjectServer.Contracts.AssignmentInfo"/> object.</returns>
        internal static Garletor.StudioServer.ProjectServer.Contracts.AssignmentInfo GetContractAssignmentInfo(this AssignmentInfo assignment)
        {
            // A null assignment yields null. Otherwise the comment and due date are carried over,
            // and the per-file assignments go through GetContractLanguageFileAssignmentInfos,
            // which itself returns null when the model has no LanguageFiles array.
            return assignment == null
                ? null
                : new Garletor.StudioServer.ProjectServer.Contracts.AssignmentInfo
                {
                    Comment = assignment.Comment,
                    LanguageFiles = GetContractLanguageFileAssignmentInfos(assignment.LanguageFiles),
                    DueDate = assignment.DueDate
                };
        }

        /// <summary>
        /// Converts <see cref="LanguageFileAssignmentInfo"/> to <see cref="Garletor.StudioServer.ProjectServer.Contracts.LanguageFileAssignmentInfo"/>.
        /// </summary>
        /// <param name="languageFileAssignmentInfo">The <see cref="LanguageFileAssignmentInfo"/> object; may be null.</param>
        /// <returns>The <see cref="Garletor.StudioServer.ProjectServer.Contracts.LanguageFileAssignmentInfo"/> object.</returns>
        internal static Garletor.StudioServer.ProjectServer.Contracts.LanguageFileAssignmentInfo[] GetContractLanguageFileAssignmentInfos(this LanguageFileAssignmentInfo[] languageFileAssignmentInfo)
        {
            // A null array yields null. An empty array falls through and yields an empty array, so
            // a caller can tell an absent array from one supplied with no entries.
            if (languageFileAssignmentInfo == null)
            {
                return null;
            }

            // Entries are appended in input order, so index i of the result describes index i of
            // the input; for example, three assignments give a three-element array in the same
            // order.
            var result = new List<Garletor.StudioServer.ProjectServer.Contracts.LanguageFileAssignmentInfo>();
            foreach (var assignmentInfo in languageFileAssignmentInfo)
            {
                // Project users, due date, file id and phase id are assigned as they are, with no
                // conversion, so these members must be assignable between the model and contract
                // types.
                result.Add(
                    new Garletor.StudioServer.ProjectServer.Contracts.LanguageFileAssignmentInfo
                    {
                        AssigneeProjectUsers = assignmentInfo.AssigneeProjectUsers,
                        DueDate = assignmentInfo.DueDate,
                        LanguageFileId = assignmentInfo.LanguageFileId,
                        ProjectPhaseId = assignmentInfo.ProjectPhaseId
                    });
            }

            return result.ToArray();
        }

        /// <summary>
        /// Converts <see cref="PhaseOperationInfo"/>[] to <see cref="Garletor.StudioServer.ProjectServer.Contracts.PhaseOperationInfo"/>[].
        /// </summary>
        /// <param name="phaseOperations">The <see cref="PhaseOperationInfo"/> array; may be null.</param>
        /// <returns>The <see cref="Garletor.StudioServer.ProjectServer.Contracts.PhaseOperationInfo"/> array.</returns>
        internal static Garletor.StudioServer.ProjectServer.Contracts.PhaseOperationInfo[] GetContractPhaseOperations(this PhaseOperationInfo[] phaseOperations)
        {
            // Same null-in, null-out rule as the other array converters; an empty array gives an
            // empty result.
            if (phaseOperations == null)
            {
                return null;
            }

            var result = new List<Garletor.StudioServer.ProjectServer.Contracts.PhaseOperationInfo>();
            foreach (var phaseOperation in phaseOperations)
            {
                // Each phase operation keeps its comment and hands its file-phase array to
                // GetContractLanguageFilePhaseInfos. A null LanguageFilePhases therefore stays
                // null in the contract object rather than becoming empty.
                result.Add(
                    new Garletor.StudioServer.ProjectServer.Contracts.PhaseOperationInfo
                    {
                        Comment = phaseOperation.Comment,
                        LanguageFilePhases = GetContractLanguageFilePhaseInfos(phaseOperation.LanguageFilePhases)
                    });
            }

            return result.ToArray();
        }

        /// <summary>
        /// Converts <see cref="LanguageFilePhaseInfo"/>[] to <see cref="Garletor.StudioServer.ProjectServer.Contracts.LanguageFilePhaseInfo"/>[].
        /// </summary>
        /// <param name="languageFilePhaseInfo">The <see cref="LanguageFilePhaseInfo"/>[] array; may be null.</param>
        /// <returns>The <see cref="Garletor.StudioServer.ProjectServer.Contracts.LanguageFilePhaseInfo"/>[] array.</returns>
        internal static Garletor.StudioServer.ProjectServer.Contracts.LanguageFilePhaseInfo[] GetContractLanguageFilePhaseInfos(this LanguageFilePhaseInfo[] languageFilePhaseInfo)
        {
            // A null array yields null; an empty array yields an empty array.
            if (languageFilePhaseInfo == null)
            {
                return null;
            }

            var result = new List<Garletor.StudioServer.ProjectServer.Contracts.LanguageFilePhaseInfo>();
            foreach (var filePhaseInfo in languageFilePhaseInfo)
            {
                // Only the file id and phase id pair is copied, into a new contract entry for
                // every input entry.
                result.Add(
                    new Garletor.StudioServer.ProjectServer.Contracts.LanguageFilePhaseInfo
                    {
                        LanguageFileId = filePhaseInfo.LanguageFileId,
                        ProjectPhaseId = filePhaseInfo.ProjectPhaseId
                    });
            }

            return result.ToArray();
        }

        /// <summary>
        /// Converts <see cref="ConfirmationStatistics"/> object to <see cref="Garletor.StudioServer.ProjectServer.Contracts.ConfirmationStatistics"/> object.
        /// </summary>
        /// <param name="confirmationStatistics">The <see cref="ConfirmationStatistics"/> object; may be null.</param>
        /// <returns>The <see cref="Garletor.StudioServer.ProjectServer.Contracts.ConfirmationStatistics"/> object.</returns>
        internal static Garletor.StudioServer.ProjectServer.Contracts.ConfirmationStatistics GetContractConfirmationStatistics(this ConfirmationStatistics confirmationStatistics)
        {
            // A null statistics object yields null before any bucket is read.
            if (confirmationStatistics == null)
            {
                return null;
            }

            // Each of the seven confirmation buckets is converted on its own through
            // GetContractCountData, so a missing bucket comes out as null while the others still
            // convert. For example, a model with only Translated set gives a contract with
            // Translated filled and the other six null.
            return new Garletor.StudioServer.ProjectServer.Contracts.ConfirmationStatistics
            {
                Unspecified = GetContractCountData(confirmationStatistics.Unspecified),
                Draft = GetContractCountData(confirmationStatistics.Draft),
                Translated = GetContractCountData(confirmationStatistics.Translated),
                ApprovedTranslation = GetContractCountData(confirmationStatistics.ApprovedTranslation),
                RejectedTranslation = GetContractCountData(confirmationStatistics.RejectedTranslation),
                ApprovedSignOff = GetContractCountData(confirmationStatistics.ApprovedSignOff),
                RejectedSignOff = GetContractCountData(confirmationStatistics.RejectedSignOff)
            };
        }

        /// <summary>
        /// Converts <see cref="CountData"/> object to <see cref="Garletor.StudioServer.ProjectServer.Contracts.CountData"/> object.
        /// </summary>
        /// <param name="countData">The <see cref="CountData"/> object; may be null.</param>
        /// <returns>The <see cref="Garletor.StudioServer.ProjectServer.Contracts.CountData"/> object.</returns>
        internal static Garletor.StudioServer.ProjectServer.Contracts.CountData GetContractCountData(this CountData countData)
        {
            // This guard lets callers pass a possibly null bucket straight in. Because this is an
            // extension method, even a call written as x.GetContractCountData() on a null x
            // reaches this check instead of throwing.
            if (countData == null)
            {
                return null;
            }

            // The five counters are copied unchanged and no totals are recomputed, so a model
            // count of 120 words gives a contract count of exactly 120 words.
            return new Garletor.StudioServer.ProjectServer.Contracts.CountData
            {
                Segments = countData.Segments,
                Words = countData.Words,
                Characters = countData.Characters,
                Placeables = countData.Placeables,
                Tags = countData.Tags
            };
        }

        /// <summary>
        /// Converts <see cref="ProjectFileInfo"/>[] to <see cref="Garletor.StudioServer.ProjectServer.Contracts.ProjectFileInfo"/>[].
        /// </summary>
        /// <param name="projectFileInfos">The <see cref="ProjectFileInfo"/> array; may be null.</param>
        /// <returns>The <see cref="Garletor.StudioServer.ProjectServer.Contracts.ProjectFileInfo"/> array.</returns>
        internal static Garletor.StudioServer.ProjectServer.Contracts.ProjectFileInfo[] GetContractProjectFileInfos(this ProjectFileInfo[] projectFileInfos)
        {
            // A null array yields null; an empty array yields an empty array.
            if (projectFileInfos == null)
            {
                return null;
            }

            var result = new List<Garletor.StudioServer.ProjectServer.Contracts.ProjectFileInfo>();
            foreach (var projectFileInfo in projectFileInfos)
            {
                // Action and Role go through enum converters that throw
                // ArgumentOutOfRangeException on an unlisted value. The exception leaves this
                // method, so the partly built list is dropped and the caller gets no array at all.
                // NewLanguageFileInfo goes down through GetContractLanguageFileInfos, carrying the
                // whole nested language file graph.
                result.Add(
                    new Garletor.StudioServer.ProjectServer.Contracts.ProjectFileInfo
                    {
                        Action = GetContractProjectFileAction(projectFileInfo.Action),
                        FilterDefinition = projectFileInfo.FilterDefinition,
                        Name = projectFileInfo.Name,
                        NewLanguageFileInfo = GetContractLanguageFileInfos(projectFileInfo.NewLanguageFileInfo),
                        ProjectFileId = projectFileInfo.ProjectFileId,
                        Path = projectFileInfo.Path,
                        Role = GetContractProjectFileRole(projectFileInfo.Role)
                    });
            }

            return result.ToArray();
        }

        /// <summary>
        /// Gets the project file role contract.
        /// </summary>
        /// <param name="role">The role.</param>
        /// <exception cref="System.ArgumentOutOfRangeException"></exception>
        [SuppressMessage("Microsoft.StyleCop.CSharp.OrderingRules", "SA1505:OpeningBracesMustNotBeFollowedByBlankLine", Justification = "Reviewed. Suppression is OK here.")]
        internal static Garletor.StudioServer.ProjectServer.Contracts.ProjectFileRole GetContractProjectFileRole(this ProjectFileRole role)
        {
            // Five model roles are matched by name, Undefined included, so an Undefined role is
            // converted rather than rejected.
            switch (role)
            {
                case ProjectFileRole.Translatable:
                    return Garletor.StudioServer.ProjectServer.Contracts.ProjectFileRole.Translatable;
                case ProjectFileRole.Reference:
                    return Garletor.StudioServer.ProjectServer.Contracts.ProjectFileRole.Reference;
                case ProjectFileRole.Undefined:
                    return Garletor.StudioServer.ProjectServer.Contracts.ProjectFileRole.Undefined;
                case ProjectFileRole.Excluded:
                    return Garletor.StudioServer.ProjectServer.Contracts.ProjectFileRole.Excluded;
                case ProjectFileRole.GoverningFile:
                    return Garletor.StudioServer.ProjectServer.Contracts.ProjectFileRole.GoverningFile;
                // Unlike the project status converter, an unlisted role is an error here. The
                // exception names role as its parameter and aborts the enclosing project file
                // conversion.
                default:
                    throw new ArgumentOutOfRangeException("role");
            }
        }

        /// <summary>
        /// Gets the project file action contract.
        /// </summary>
        /// <param name="action">The action.</param>
        /// <exception cref="System.ArgumentOutOfRangeException"></exception>
        internal static Garletor.StudioServer.ProjectServer.Contracts.ProjectFileAction GetContractProjectFileAction(this ProjectFileAction action)
        {
            // None is mapped like the other members rather than treated as missing, so a file with
            // no pending action still converts.
            switch (action)
            {
                case ProjectFileAction.None:
                    return Garletor.StudioServer.ProjectServer.Contracts.ProjectFileAction.None;
                case ProjectFileAction.Create:
                    return Garletor.StudioServer.ProjectServer.Contracts.ProjectFileAction.Create;
                case ProjectFileAction.Update:
                    return Garletor.StudioServer.ProjectServer.Contracts.ProjectFileAction.Update;
                // Any other action value throws with action as the parameter name, which aborts
                // the enclosing GetContractProjectFileInfos call.
                default:
                    throw new ArgumentOutOfRangeException("action");
            }
        }

        /// <summary>
        /// Maps a collection of language file info.
        /// </summary>
        /// <param name="languageFileInfos">The source collection.</param>
        /// <returns>The mapped collection.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Reviewed. Suppression is OK here.")]
        internal static Garletor.StudioServer.ProjectServer.Contracts.LanguageFileInfo[] GetContractLanguageFileInfos(this LanguageFileInfo[] languageFileInfos)
        {
            // A null array yields null; an empty array yields an empty array.
            if (languageFileInfos == null)
            {
                return null;
            }

            var result = new List<Garletor.StudioServer.ProjectServer.Contracts.LanguageFileInfo>();
            foreach (var languageFileInfo in languageFileInfos)
            {
                // Every nested member goes through its own helper. Action and MergeState may throw
                // on an unlisted value, and AnalysisStatistics and NewFileVersions pass null
                // through. ChildLanguageFileIds, LanguageCode and LanguageFileId are assigned as
                // they are.
                result.Add(
                    new Garletor.StudioServer.ProjectServer.Contracts.LanguageFileInfo
                    {
                        Action = GetContractLanguageFileAction(languageFileInfo.Action),
                        AnalysisStatistics = GetContractAnalysisStatistics(languageFileInfo.AnalysisStatistics),
                        ChildLanguageFileIds = languageFileInfo.ChildLanguageFileIds,
                        LanguageCode = languageFileInfo.LanguageCode,
                        LanguageFileId = languageFileInfo.LanguageFileId,
                        MergeState = GetContractMergeState(languageFileInfo.MergeState),
                        NewFileVersions = GetContractFileVersionInfos(languageFileInfo.NewFileVersions)?.ToArray()
                    });
            }

            return result.ToArray();
        }

        /// <summary>
        /// Gets the language file action contract.
        /// </summary>
        /// <param name="action">The action.</param>
        /// <returns>A contract language file action.</returns>
        /// <exception cref="System.ArgumentOutOfRangeException"></exception>
        internal static Garletor.StudioServer.ProjectServer.Contracts.LanguageFileAction GetContractLanguageFileAction(this LanguageFileAction action)
        {
            // Analyze, Alignment and None are the only accepted values, and None converts like any
            // other member.
            switch (action)
            {
                case LanguageFileAction.Analyze:
                    return Garletor.StudioServer.ProjectServer.Contracts.LanguageFileAction.Analyze;
                case LanguageFileAction.Alignment:
                    return Garletor.StudioServer.ProjectServer.Contracts.LanguageFileAction.Alignment;
                case LanguageFileAction.None:
                    return Garletor.StudioServer.ProjectServer.Contracts.LanguageFileAction.None;
                // An unlisted language file action throws, and the exception propagates through
                // GetContractLanguageFileInfos and GetContractProjectFileInfos to their caller.
                default:
                    throw new ArgumentOutOfRangeException("action");
            }
        }

        /// <summary>
        /// Converts <see cref="AnalysisStatistics"/> object to <see cref="Garletor.StudioServer.ProjectServer.Contracts.AnalysisStatistics"/> object.
        /// </summary>
        /// <param name="analysisStatistics">The <see cref="AnalysisStatistics"/> object; may be null.</param>
        /// <returns>The <see cref="Garletor.StudioServer.ProjectServer.Contracts.AnalysisStatistics"/> object.</returns>
        internal static Garletor.StudioServer.ProjectServer.Contracts.AnalysisStatistics GetContractAnalysisStatistics(this AnalysisStatistics analysisStatistics)
        {
            // A null statistics object yields null before any bucket is read.
            if (analysisStatistics == null)
            {
                return null;
            }

            // The result is filled member by member, so each statistics bucket is null-checked on
            // its own.
            var result = new Garletor.StudioServer.ProjectServer.Contracts.AnalysisStatistics();
            // The null-conditional operator leaves a bucket null when the model bucket is null.
            // GetContractCountData would also return null in that case, since it checks its own
            // argument.
            result.Exact = analysisStatistics.Exact?.GetContractCountData();
            // Fuzzy holds several count buckets. When it is null, the whole chain is skipped,
            // Select and ToArray included, and the result is null. Otherwise each element is
            // converted in order and a null element becomes a null entry; for example, three fuzzy
            // buckets give a three-element array.
            result.Fuzzy = analysisStatistics.Fuzzy?.Select(f => f.GetContractCountData()).ToArray();
            result.InContextExact = analysisStatistics.InContextExact?.GetContractCountData();
            // New is called without the null-conditional operator, but GetContractCountData is an
            // extension method that checks for null. A null New therefore still yields null rather
            // than an exception.
            result.New = analysisStatistics.New.GetContractCountData();
            result.NewBaseline = analysisStatistics.NewBaseline?.GetContractCountData();
            result.NewLearnings = analysisStatistics.NewLearnings?.GetContractCountData();
            result.Perfect = analysisStatistics.Perfect?.GetContractCountData();
            result.Repeated = analysisStatistics.Repeated?.GetContractCountData();
            result.Total = analysisStatistics.Total?.GetContractCountData();
            // The two update flags are copied unchanged; they are not count data and need no
            // conversion.
            result.UpdateExistingAnalysisStatistics = analysisStatistics.UpdateExistingAnalysisStatistics;
            result.UpdateExistingWordCounts = analysisStatistics.UpdateExistingWordCounts;

            return result;
        }

        /// <summary>
        /// Maps file version info.
        /// </summary>
        /// <param name="fileVersionInfos">The collection of file version info to map.</param>
        /// <returns>The mapped collection.</returns>
        internal static IEnumerable<Garletor.StudioServer.ProjectServer.Contracts.FileVersionInfo> GetContractFileVersionInfos(this FileVersionInfo[] fileVersionInfos)
        {
            // A null array yields null; an empty array yields an empty list.
            if (fileVersionInfos == null)
            {
                return null;
            }

            // The list is returned as an IEnumerable, not an array; GetContractLanguageFileInfos
            // calls ToArray on the result when it fills NewFileVersions.
            var result = new List<Garletor.StudioServer.ProjectServer.Contracts.FileVersionInfo>();
            foreach (var fileVersionInfo in fileVersionInfos)
            {
                // Each version keeps its comment, ids, name, local path, size, time stamp and
                // version number as assigned values. Its confirmation statistics go through
                // GetContractConfirmationStatistics, so a null statistics object stays null and
                // each bucket converts on its own.
                result.Add(
                    new Garletor.StudioServer.ProjectServer.Contracts.FileVersionInfo
                    {
                        Comment = fileVersionInfo.Comment,
                        ConfirmationStatistics = GetContractConfirmationStatistics(fileVersionInfo.ConfirmationStatistics),
                        FileId = fileVersionInfo.FileId,
                        FileName = fileVersionInfo.FileName,
                        LocalFilePath = fileVersionInfo.LocalFilePath,
                        Size = fileVersionInfo.Size,
                        TimeStamp = fileVersionInfo.TimeStamp,
                        VersionNumber = fileVersionInfo.VersionNumber
                    });
            }

            return result;
        }

        /// <summary>
        /// Gets the contract merge state.
        /// </summary>
        /// <param name="mergeState">State of the merge.</param>
        /// <exception cref="System.ArgumentOutOfRangeException"></exception>
        [SuppressMessage("Microsoft.StyleCop.CSharp.OrderingRules", "SA1505:OpeningBracesMustNotBeFollowedByBlankLine", Justification = "Reviewed. Suppression is OK here.")]
        internal static Garletor.StudioServer.ProjectServer.Contracts.MergeState GetContractMergeState(this MergeState mergeState)
        {
            // Merge states are matched by name. Unknown is a real state that converts, not a
            // fallback for unlisted values.
            switch (mergeState)
            {
                case MergeState.FilesHasBeenMerged:
                    return Garletor.StudioServer.ProjectServer.Contracts.MergeState.FilesHasBeenMerged;
                case MergeState.FilesHaveNotBeenMerged:
                    return Garletor.StudioServer.ProjectServer.Contracts.MergeState.FilesHaveNotBeenMerged;
                case MergeState.Unknown:
                    return Garletor.StudioServer.ProjectServer.Contracts.MergeState.Unknown;
                // Any other value throws with mergeState as the parameter name, aborting the
                // language file conversion that called this method.
                default:
                    throw new ArgumentOutOfRangeException("mergeState");
            }
        }
    }
}
