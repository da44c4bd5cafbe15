/*
 * Read-only wrapper over translation memory objects that adds lookup by URI.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Garletor.TranslationStudio.Api.TranslationMemoryManager
{
    public class TranslationMemoryManagementObjectCollection :
        ReadOnlyCollection<ITranslationMemoryManagementObject>
    {
        public TranslationMemoryManagementObjectCollection(IList<ITranslationMemoryManagementObject> list) : base(list)
        {
        }

        public ITranslationMemoryManagementObject this[Uri uri]
        {
            get
            {
                foreach (var file in this)
                {
                    // Compares absolute URI strings without regard to case and returns the first
                    // match or null. The argument and each item's URI must be non-null and
                    // absolute, because AbsoluteUri is read.
                    if (string.Equals(file.Uri.AbsoluteUri, uri.AbsoluteUri, StringComparison.OrdinalIgnoreCase))
                    {
                        return file;
                    }
                }

                return null;
            }
        }
    }
}
