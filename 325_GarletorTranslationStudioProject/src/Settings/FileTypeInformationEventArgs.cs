/*
 * Event data describing a file type's icon, name and description. All three values are set once in
 * the constructor and cannot be changed afterwards.
 */
using System;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.TranslationStudio.ProjectManagement.Settings
{
    public class FileTypeInformationEventArgs : EventArgs
    {
        public FileTypeInformationEventArgs(IconDescriptor icon, string fileTypeName, string description)
        {
            Icon = icon;
            FileTypeName = fileTypeName;
            Description = description;
        }

        public IconDescriptor Icon { get; }

        public string FileTypeName { get; }

        public string Description { get;  }
    }
}
