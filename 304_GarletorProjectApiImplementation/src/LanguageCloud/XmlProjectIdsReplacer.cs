using System;
using System.Collections.Generic;
using System.Xml;
using Garletor.Desktop.Platform.Extensions;
using Microsoft.Extensions.Logging;

namespace Garletor.ProjectApi.Implementation.LanguageCloud
{
    /// <summary>
    /// Rewrites the ids in a project file through an XML document: every attribute that holds the project's id or an
    /// id to replace (files, language files) gets the new one, wherever it stands (the files, their language files,
    /// the tasks that name them).
    /// </summary>
    public class XmlProjectIdsReplacer : IXmlProjectIdsReplacer
    {
        private const string GuidAttribute = "Guid";
        private readonly XmlDocument _xmlDocument;
        private readonly ILogger _logger;

        public XmlProjectIdsReplacer(XmlDocument xmlDocument, ILogger logger)
        {
            _xmlDocument = xmlDocument;
            _logger = logger;
        }

        public void ReplaceProjectIds(string projectFilePath, string cloudProjectId, Dictionary<string, string> idsToReplace)
        {
            _xmlDocument.Load(projectFilePath);
            var newIds = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (var pair in idsToReplace)
            {
                newIds[pair.Key] = pair.Value;
            }

            // The project's own id is its root's Guid attribute.
            string previousProjectId = _xmlDocument.DocumentElement?.GetAttribute(GuidAttribute);
            if (!string.IsNullOrEmpty(previousProjectId))
            {
                newIds[previousProjectId] = cloudProjectId.ToGuid().ToString();
            }

            int replaced = 0;
            foreach (XmlAttribute attribute in _xmlDocument.SelectNodes("//@*"))
            {
                if (newIds.TryGetValue(attribute.Value, out string newId))
                {
                    attribute.Value = newId;
                    replaced++;
                }
            }

            _xmlDocument.Save(projectFilePath);
            _logger.LogInformation($"{replaced} ids replaced in {projectFilePath}.");
        }
    }
}
