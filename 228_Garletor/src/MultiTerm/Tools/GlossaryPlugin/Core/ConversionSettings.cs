using System;
using System.IO;

namespace Garletor.MultiTerm.Tools.GlossaryPlugin.Core
{
    /// <summary>
    /// The settings files the plug-in hands the glossary converter ("-s:" on its command line): kept in the plug-in's
    /// folder of the user's local application data, one a kind of conversion (import.xml, export.xml), so that the
    /// user's choices in the converter are kept between runs.
    /// </summary>
    public static class ConversionSettings
    {
        public static string SettingsFolder { get; private set; }

        /// <summary>
        /// Makes the settings folder, when there is none.
        /// </summary>
        public static void Init()
        {
            SettingsFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "GARLETOR OpenExchange", "GlossaryPlugin");
            Directory.CreateDirectory(SettingsFolder);
        }

        /// <summary>
        /// The converter's arguments for the kind of conversion: its settings file, when the user has one, then the
        /// files, each quoted.
        /// </summary>
        public static string Arguments(string kind, params string[] files)
        {
            if (SettingsFolder == null)
            {
                Init();
            }
            var settings = Path.Combine(SettingsFolder, kind + ".xml");
            var arguments = File.Exists(settings) ? "-s:\"" + settings + "\" " : "";
            foreach (var file in files)
            {
                arguments += "\"" + file + "\" ";
            }
            return arguments.TrimEnd();
        }
    }
}
