using System;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Framework.Core.Utilities.IntegrationApi
{
    /// <summary>
    /// Makes the framework's file type manager, which lives in the framework's implementation assembly.
    /// </summary>
    public static class DefaultFileTypeManager
    {
        private const string ManagerTypeName = "Garletor.FileTypeSupport.Framework.Integration.PocoFilterManager, Garletor.FileTypeSupport.Framework.Implementation";

        /// <summary>
        /// A new file type manager; with <paramref name="autoLoadFileTypes"/> it holds the file types the installed
        /// plug-ins declare, else none.
        /// </summary>
        public static IFileTypeManager CreateInstance(bool autoLoadFileTypes)
        {
            var managerType = Type.GetType(ManagerTypeName, true);
            return (IFileTypeManager)Activator.CreateInstance(managerType, new object[] { autoLoadFileTypes });
        }
    }
}
