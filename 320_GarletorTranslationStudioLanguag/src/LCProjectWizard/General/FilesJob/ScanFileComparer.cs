/*
 * Treats two scan results as equal when their file names and detected source and target languages
 * all match, so hashed collections can merge repeat scans.
 */
using System;
using System.Collections.Generic;
using Garletor.Core.Globalization;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.General.FilesJob;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.General.FilesJob
{
    public class ScanFileComparer : IEqualityComparer<IScanFile>
    {
        public bool Equals(IScanFile x, IScanFile y)
        {
            // Two nulls compare as not equal, since both sides must be non-null.
            return x != null && y != null &&
                   x.File.FileName == y.File.FileName &&
                   LanguageBase.Equals(x.DetectedSourceLanguage, y.DetectedSourceLanguage) &&
                   LanguageBase.Equals(x.DetectedTargetLanguage, y.DetectedTargetLanguage);
        }

        public int GetHashCode(IScanFile obj)
        {
            // Hashing only the file name stays consistent with Equals, because equal items share a
            // name; a null name hashes to 0.
            return obj.File.FileName?.GetHashCode() ?? 0;
        }
    }
}
