/*
 * Holds shared names: a settings group and setting key, a Studio documents folder path resolved
 * again on each read, and the help topic key for the termbase selection dialog.
 */
using System;

namespace Garletor.MultiTerm.Client.TerminologyProvider
{
    class Constants
    {
        public const string SettingsGroupName = "MultitermTerminologyProviderSettings";
        public const string RecentTerminologyMemoryFolder_Setting = "RecentTerminologyMemoryFolder";
        /// <summary>
        /// This folder name is separate from the one in CommonPaths, so paths built from the two
        /// classes need not point to the same directory.
        /// </summary>
        public const string StudioMyDocumentsFolderName = "Studio 2022";

        public static string MyStudioDocumentsDirectory
        {
            get
            {
                return System.IO.Path.Combine(MyDocumentsDirectory, StudioMyDocumentsFolderName);
            }
        }

        public static string MyDocumentsDirectory
        {
            get
            {
                return Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }
        }

        /// <summary>
        /// Help topic keys are kept in their own nested class, apart from the settings names.
        /// </summary>
        internal class HelpConstants
        {
            //HelpTopicId keys for termbase select form
            public const string Termbase_OpenClose_Dialog = "MultiTerm_Select_Termbases";
        }
    }
}
