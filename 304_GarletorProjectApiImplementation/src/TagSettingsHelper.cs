/*
 * Loads the tag settings files from a COM settings manager read from the registry and wraps each
 * one as FileTypeInformation through the server's factory. It also builds a document-type string
 * from a settings file's root element names.
 */
using System;
using Garletor.ProjectApi.Implementation;
using ST = Drarovex.Interop.SettingsManager;

namespace Garletor.ProjectApi.Implementation
{
    internal class TagSettingsHelper
    {
        public static FileTypeInformation[] GetTagSettingsFileTypes(Server server)
        {
            ST.IManager settingsManager = new ST.ManagerClass();

            settingsManager.LoadFromRegistry();

            FileTypeInformation[] fileTypes = new FileTypeInformation[settingsManager.SettingsFiles.Count];

            for (int i = 0; i < settingsManager.SettingsFiles.Count; i++)
            {
                fileTypes[i] = server.Factory.CreateFileTypeInformation(server, settingsManager.SettingsFiles[i]);
            }

            // The manager is released only after the loop, because every iteration still reads
            // SettingsFiles from it.
            Helpers.ComHelper.ReleaseComObject(settingsManager);

            return fileTypes;
        }

        public static string GetDocType(ST.ISettingsFile settingsFile)
        {
            System.Text.StringBuilder docType = new System.Text.StringBuilder();

            // With several roots the names are joined by spaces, so roots html and body give "html
            // body" after Trim removes the trailing space. Otherwise RootElement is appended
            // unchanged.
            if (settingsFile.RootElements.Count > 1)
            {
                for (int i = 0; i < settingsFile.RootElements.Count; i++)
                {
                    docType.Append(String.Format("{0} ", settingsFile.RootElements[i].Name));
                }
            }
            else
            {
                docType.Append(settingsFile.RootElement);
            }
            return docType.ToString().Trim();
        }
    }
}
