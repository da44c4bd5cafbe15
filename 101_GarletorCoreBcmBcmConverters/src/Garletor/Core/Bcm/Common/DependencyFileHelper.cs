using System;

namespace Garletor.Core.Bcm.Common
{
    /// <summary>
    /// Tells the dependency files of converted files apart.
    /// </summary>
    public static class DependencyFileHelper
    {
        /// <summary>
        /// The id a file type's pre-tweaker gives the copy it generates from the original (PreTweak.Xlsx…, PreTweak.Pptx…).
        /// </summary>
        public const string PreTweakDependencyFileIdPrefix = "PreTweak.";

        /// <summary>
        /// The kind of the dependency file of that id in a file of that file type: none without an id, generated for a
        /// pre-tweaked copy, else the native original (kept under the filter's or the file type's own id).
        /// </summary>
        public static DependencyFileType GetDependencyFileType(string dependencyFileId, string fileTypeDefinitionId)
        {
            if (string.IsNullOrEmpty(dependencyFileId))
            {
                return DependencyFileType.None;
            }

            return dependencyFileId.StartsWith(PreTweakDependencyFileIdPrefix, StringComparison.OrdinalIgnoreCase)
                ? DependencyFileType.Generated
                : DependencyFileType.Native;
        }
    }
}
