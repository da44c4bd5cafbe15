/*
 * Maintains the comment collection on the current file's properties, fetching those properties
 * through a factory on every call. InitializeComments creates a collection via the framework
 * service only when none exists, leaving existing comments in place. AddComment adds straight to
 * that collection, so InitializeComments must run first.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using System;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Services
{
    internal class FileNotesService : IFileNotesService
    {
        private readonly Func<IFileProperties> _fileProperties;
        private readonly IGarletorFrameworkService _garletorFrameworkService;

        public FileNotesService(Func<IFileProperties> fileProperties, IGarletorFrameworkService garletorFrameworkService)
        {
            _fileProperties = fileProperties;
            _garletorFrameworkService = garletorFrameworkService;
        }

        public void InitializeComments()
        {
            if (_fileProperties.Invoke().Comments == null)
            {
                var comments = _garletorFrameworkService.CreateCommentProperties();

                _fileProperties.Invoke().Comments = comments;
            }
        }

        public void AddComment(IComment comment)
        {
            _fileProperties.Invoke().Comments.Add(comment);
        }
    }
}
