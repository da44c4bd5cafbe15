/*
 * Keeps an in-memory list of exempted document descriptor ids: each id is added once and later
 * looked up by exact match.
 */
using System;
using System.Collections.Generic;
using Garletor.Desktop.Platform.Services;

namespace Garletor.Desktop.Platform.Implementation.Services
{
    public class FileDescriptorExceptionService:IFileDescriptorExceptionService
    {
        private IList<String> _exemptedDescriptors;

        public FileDescriptorExceptionService()
        {
            _exemptedDescriptors=new List<string>();
        }

        public void AddDescriptorException(string translatableDocumentDescriptorId)
        {
            // Contains guards against duplicates, so adding the same id twice leaves one entry;
            // matching is case-sensitive ordinal string equality.
            if (!_exemptedDescriptors.Contains(translatableDocumentDescriptorId))
            {
                 _exemptedDescriptors.Add(translatableDocumentDescriptorId);
            }
        }

        public bool IsDescriptorExempted(string translatableDocumentDescriptorId)
        {
            return _exemptedDescriptors.Contains(translatableDocumentDescriptorId);
        }
    }
}
