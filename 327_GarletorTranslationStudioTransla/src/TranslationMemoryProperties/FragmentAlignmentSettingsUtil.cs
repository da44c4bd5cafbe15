/*
 * Helpers for fragment alignment settings: a timestamped log file name, a free numbered variant of
 * a path, and display text for each stage of a translation model update. GetUniqueName builds
 * candidates through NewFullPath, which advances a counter passed by ref, so each call yields the
 * next suffix.
 */
using System;
using System.IO;
using Garletor.Core.FineGrainedAlignment;

namespace Garletor.TranslationStudio.TranslationMemoryManager.TranslationMemoryProperties
{
    public class FragmentAlignmentSettingsUtil
    {
        public static string GetTempLogFileName(string baseName)
        {
            // DateTime.Now is read once, so every part of the name comes from the same local
            // instant.
            var now = DateTime.Now;
            // Every field except the year is padded to two digits, so hour 9 and minute 5 become
            // "09" and "05", giving baseName-yyyyMMdd-HHmmss.log.
            return baseName + "-" + now.Year + now.Month.ToString().PadLeft(2, '0') + now.Day.ToString().PadLeft(2, '0') + "-"
                   + now.Hour.ToString().PadLeft(2, '0') + now.Minute.ToString().PadLeft(2, '0') + now.Second.ToString().PadLeft(2, '0') + ".log";
        }

        /// <summary>
        /// if there is an existing log with the same name, then add a number too it.
        /// </summary>
        /// <param name="fullPath"></param>
        /// <returns></returns>
        public static string GetUniqueName(string fullPath)
        {
            // GetDirectoryName gives null for a root path, and that case is rejected below.
            string dir = Path.GetDirectoryName(fullPath);
            string name = Path.GetFileNameWithoutExtension(fullPath);
            string extension = Path.GetExtension(fullPath);

            if (dir == null)
            {
                throw new DirectoryNotFoundException(StringResources.EmptyDirectoryPath);
            }

            var index = 0;
            // The first candidate is already numbered, so "report.log" is first tried as
            // "report.000.log"; the unnumbered path is never returned.
            string newFullPath = NewFullPath(dir, name, extension, ref index);

            while (File.Exists(newFullPath))
            {
                newFullPath = NewFullPath(dir, name, extension, ref index);
                // The counter is checked after NewFullPath has advanced it. Suffixes 000 through
                // 999 are tested, and the method throws once 999 also exists.
                if (index > 1000)
                {
                    throw new Exception(StringResources.UnableGenerateUniqueNameInCurrentDirectory + dir + "'");
                }
            }
            return newFullPath;
        }

        private static string NewFullPath(string dir, string name, string extension, ref int index)
        {
            // The postfix increment uses the current index and then advances the caller's counter;
            // PadLeft(3) turns 7 into "007".
            return Path.Combine(dir, name + "." + index++.ToString().PadLeft(3, '0') + extension);
        }

        /// <summary>
        /// display different text as the TM update progresses
        /// </summary>
        /// <param name="progresssStage"></param>
        /// <returns></returns>
        public static string GetProgresssStageText(TranslationModelProgressStage progresssStage)
        {
            // Any stage not listed falls back to the Preparing text.
            switch (progresssStage)
            {
                case TranslationModelProgressStage.Preparing:
                    return StringResources.WizardControl_ProgressPreparingMessage;
                case TranslationModelProgressStage.Encoding:
                    return StringResources.FragmentAlignmentSettingsPageControl_ProgressEncodingMessage;
                case TranslationModelProgressStage.Computing:
                    return StringResources.FragmentAlignmentSettingsPageControl_ProgressComputingMessage;
                case TranslationModelProgressStage.Merging:
                    return StringResources.FragmentAlignmentSettingsPageControl_ProgressMergingMessage;
                case TranslationModelProgressStage.Analysing:
                    return StringResources.FragmentAlignmentSettingsPageControl_ProgressAnalysingMessage;
                case TranslationModelProgressStage.Saving:
                    return StringResources.FragmentAlignmentSettingsPageControl_ProgressSavingMessage;
                default:
                    return StringResources.WizardControl_ProgressPreparingMessage;
            }
        }
    }
}
