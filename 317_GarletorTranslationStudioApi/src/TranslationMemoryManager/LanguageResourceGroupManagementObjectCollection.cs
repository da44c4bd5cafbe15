/*
 * Read-only wrapper over a list of language resource group objects that adds lookup by file path.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Garletor.TranslationStudio.Api.TranslationMemoryManager
{
    public class LanguageResourceGroupManagementObjectCollection :
        ReadOnlyCollection<ILanguageResourceGroupTemplateManagementObject>
    {
        public LanguageResourceGroupManagementObjectCollection(IList<ILanguageResourceGroupTemplateManagementObject> list) : base(list)
        {
        }

        public ILanguageResourceGroupTemplateManagementObject this[string filePath]
        {
            get
            {
                foreach (var file in this)
                {
                    // The comparison is ordinal and ignores case. The first match wins, no match
                    // returns null, and two null paths count as equal.
                    if (string.Equals(file.FilePath, filePath, StringComparison.OrdinalIgnoreCase))
                    {
                        return file;
                    }
                }

                return null;
            }
        }
    }
}
