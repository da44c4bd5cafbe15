using System;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.ProjectApi.AutomaticTasks
{
    /// <summary>
    /// What the automatic tasks and their reports have in common.
    /// </summary>
    internal static class AutomaticTaskHelper
    {
        /// <summary>
        /// The run time of a task as its reports show it, hours:minutes:seconds (hours going past
        /// 24); empty when the task did not record one.
        /// </summary>
        public static string FormatTaskRunTime(TimeSpan? taskRunTime)
        {
            if (!taskRunTime.HasValue)
            {
                return string.Empty;
            }
            TimeSpan runTime = taskRunTime.Value;
            return string.Format("{0:00}:{1:00}:{2:00}", (int)runTime.TotalHours, runTime.Minutes, runTime.Seconds);
        }

        /// <summary>
        /// The project-relative path of the file, as the reports name it.
        /// </summary>
        public static string GetTranslatableFileInProjectPath(ITranslatableFile translatableFile)
        {
            return translatableFile.FilenameInProject;
        }

        /// <summary>
        /// The project-relative path of a file section of the file: of a merged file, the child file
        /// at that index; of any other file (or an index past its children), the file itself.
        /// </summary>
        public static string GetTranslatableFileInProjectPath(ITranslatableFile translatableFile, int fileIndex)
        {
            ITranslatableFile[] childFiles = (translatableFile as IMergedTranslatableFile)?.ChildFiles;
            if (childFiles != null && fileIndex >= 0 && fileIndex < childFiles.Length)
            {
                return childFiles[fileIndex].FilenameInProject;
            }
            return GetTranslatableFileInProjectPath(translatableFile);
        }

        /// <summary>
        /// Whether the segment has been confirmed: translated, or approved in review or sign-off.
        /// </summary>
        public static bool IsSegmentConfirmed(ISegmentPairProperties segmentPairProperties)
        {
            ConfirmationLevel level = segmentPairProperties.ConfirmationLevel;
            return level == ConfirmationLevel.Translated
                || level == ConfirmationLevel.ApprovedTranslation
                || level == ConfirmationLevel.ApprovedSignOff;
        }

        /// <summary>
        /// Whether the segment's target holds nothing (no text, tags or other content).
        /// </summary>
        public static bool IsTranslationEmpty(ISegmentPair segmentPair)
        {
            return segmentPair.Target == null || !segmentPair.Target.AllSubItems.Any();
        }

        /// <summary>
        /// Whether the segment's source holds nothing.
        /// </summary>
        public static bool IsSourceEmpty(ISegmentPair segmentPair)
        {
            return segmentPair.Source == null || !segmentPair.Source.AllSubItems.Any();
        }

        /// <summary>
        /// The origin a translation unit made from the segment gets in a translation memory: that of a machine
        /// translation or an alignment where the translation came from one, else a translation memory's.
        /// </summary>
        public static TranslationUnitOrigin GetTranslationUnitOrigin(ISegmentPairProperties segmentPairProperties)
        {
            switch (segmentPairProperties.TranslationOrigin == null ? null : segmentPairProperties.TranslationOrigin.OriginType)
            {
                case "mt":
                    return TranslationUnitOrigin.MachineTranslation;
                case "nmt":
                    return TranslationUnitOrigin.Nmt;
                case "amt":
                    return TranslationUnitOrigin.AdaptiveMachineTranslation;
                case "auto-aligned":
                    return TranslationUnitOrigin.Alignment;
                default:
                    return TranslationUnitOrigin.TM;
            }
        }

        /// <summary>
        /// The origin type a segment's translation origin gets for a result of this origin.
        /// </summary>
        public static string GetTranslationOriginString(TranslationUnitOrigin origin)
        {
            switch (origin)
            {
                case TranslationUnitOrigin.TM:
                    return "tm";
                case TranslationUnitOrigin.MachineTranslation:
                    return "mt";
                case TranslationUnitOrigin.Nmt:
                    return "nmt";
                case TranslationUnitOrigin.AdaptiveMachineTranslation:
                    return "amt";
                case TranslationUnitOrigin.Alignment:
                    return "auto-aligned";
                default:
                    return "tm";
            }
        }
    }
}
