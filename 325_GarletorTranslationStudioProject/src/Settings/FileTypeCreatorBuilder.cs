/*
 * Gives callers one sequence of file type creators: those passed to the constructor, followed by
 * those the plugin registry creates for types marked with FileTypeCreatorAttribute.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.PluginFramework;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.TranslationStudio.ProjectManagement.Settings
{
    public class FileTypeCreatorBuilder : IFileTypeCreatorBuilder
    {
        #region PrivateMembers
        private IEnumerable<IFileTypeCreator> _fileTypeCreators;
        #endregion

        #region ctor
        public FileTypeCreatorBuilder(IEnumerable<IFileTypeCreator> fileTypeCreators)
        {
            _fileTypeCreators = fileTypeCreators;
        }
        #endregion

        #region Methods
        public IEnumerable<IFileTypeCreator> GetFileTypeCreators()
        {
            // A new registry is built on each call. Concat is deferred, so the
            // constructor-supplied sequence is enumerated only when the caller iterates the
            // result; Concat throws if that sequence is null.
            ObjectRegistry<FileTypeCreatorAttribute, IFileTypeCreator> fileTypeCreatorRegistry = new ObjectRegistry<FileTypeCreatorAttribute, IFileTypeCreator>(StudioPluginManager.PluginRegistry);
            return _fileTypeCreators.Concat<IFileTypeCreator>(fileTypeCreatorRegistry.CreateObjects());
        }
        #endregion
    }
}
