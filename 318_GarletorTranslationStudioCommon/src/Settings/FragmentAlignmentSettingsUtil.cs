/*
 * Helpers for fragment-alignment work. They build a timestamped log file name, find a numbered
 * file path not yet present in a directory, and map a translation-model progress stage to its
 * display text.
 */
using System;
using System.IO;
using Garletor.Core.FineGrainedAlignment;

namespace Garletor.TranslationStudio.Common.Settings
{
	public static class FragmentAlignmentSettingsUtil
	{
		/// <summary>
		/// The name has the form base-YYYYMMDD-HHMMSS.log in local time with a 24-hour hour. Month,
		/// day, hour, minute and second are padded to two digits, so a minute of 5 becomes "05".
		/// Two calls within the same second return the same name.
		/// </summary>
		public static string GetTempLogFileName(string baseName)
		{
			DateTime currentTime = DateTime.Now;
			return baseName + "-" + currentTime.Year + currentTime.Month.ToString().PadLeft(2, '0') +
									  currentTime.Day.ToString().PadLeft(2, '0') + "-" +
									  currentTime.Hour.ToString().PadLeft(2, '0') + currentTime.Minute.ToString().PadLeft(2, '0') +
									  currentTime.Second.ToString().PadLeft(2, '0') + ".log";
		}

		/// <summary>
		/// A three-digit counter is always inserted, even on the first try, so the unnumbered name
		/// is never returned. For dir/run.log the candidates are dir/run.000.log, then
		/// dir/run.001.log, and so on.
		/// </summary>
		public static string GetUniqueName(string fullPath) {
			string directory = Path.GetDirectoryName(fullPath);
			string name = Path.GetFileNameWithoutExtension(fullPath);
			string extension = Path.GetExtension(fullPath);
			// Path.GetDirectoryName returns null for a root path or a null path.
			if (directory == null) {
				throw new DirectoryNotFoundException(StringResources.EmptyDirectoryPath);
			}
			int index = 0;
			string fileName = NewFullPath(directory, name, extension, ref index);
			while (File.Exists(fileName)) {
				fileName = NewFullPath(directory, name, extension, ref index);
				// Each NewFullPath call advances index, so building the candidate numbered 1000
				// makes index 1001. The method then throws without checking that candidate, which
				// means only 000 to 999 are ever tested.
				if (index > 1000) {
					throw new Exception(StringResources.UnableGenerateUniqueNameInCurrentDirectory + directory + "'");
				}
			}
			return fileName;
		}

		private static string NewFullPath(string dir, string name, string extension, ref int index) {
			// The post-increment uses the current counter in the name and then advances the
			// caller's variable by one.
			return Path.Combine(dir, name + "." + (index++).ToString().PadLeft(3, '0') + extension);
		}

		/// <summary>
		/// Stages without a case of their own fall back to the preparing message, the same text as
		/// Preparing.
		/// </summary>
		public static string GetProgresssStageText(TranslationModelProgressStage progresssStage) {
			switch (progresssStage) {
				case TranslationModelProgressStage.Preparing:
					return StringResources.WizardControl_ProgressPreparingMessage;
				case TranslationModelProgressStage.Encoding:
					return StringResources.FragmentAlignment_ProgressEncodingMessage;
				case TranslationModelProgressStage.Computing:
					return StringResources.FragmentAlignment_ProgressComputingMessage;
				case TranslationModelProgressStage.Merging:
					return StringResources.FragmentAlignment_ProgressMergingMessage;
				case TranslationModelProgressStage.Analysing:
					return StringResources.FragmentAlignment_ProgressAnalysingMessage;
				case TranslationModelProgressStage.Saving:
					return StringResources.FragmentAlignment_ProgressSavingMessage;
				default:
					return StringResources.WizardControl_ProgressPreparingMessage;
			}
		}
	}
}
