using System.Collections.Generic;

namespace Garletor.ProjectApi.Implementation.LanguageCloud
{
    /// <summary>
    /// Gives a saved local project the ids of its copy in the cloud, in its project file.
    /// </summary>
    public interface IXmlProjectIdsReplacer
    {
        /// <summary>
        /// Rewrites the project file: the project's id becomes the cloud project's (its cloud id as a guid), and every
        /// id that is a key of <paramref name="idsToReplace"/> becomes its value.
        /// </summary>
        void ReplaceProjectIds(string projectFilePath, string cloudProjectId, Dictionary<string, string> idsToReplace);
    }
}
