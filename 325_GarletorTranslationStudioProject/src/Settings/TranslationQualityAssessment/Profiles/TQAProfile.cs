/*
 * Forms the root TQAProfile XML document that groups one threshold with lists of categories,
 * severities, scores and document types; scores are a separate flat list that refers to categories
 * and severities only by Guid.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.TranslationQualityAssessment.Profiles
{
    [Serializable]
    [XmlRoot("TQAProfile")]
    public class TQAProfile
    {
        [XmlAttribute("Version")]
        public string Version { get; set; }

        [XmlAttribute("Created")]
        public DateTime Created { get; set; }

        [XmlElement("Threshold", typeof(Core.Threshold))]
        public Core.Threshold Threshold { get; set; }

        [XmlArrayAttribute("CategoryItems")]
        [XmlArrayItem("CategoryItem", typeof(Core.CategoryItem))]
        public List<Core.CategoryItem> Categories { get; set; }

        [XmlArrayAttribute("Severities")]
        [XmlArrayItem("SeverityItem", typeof(Core.SeverityItem))]
        public List<Core.SeverityItem> Severities { get; set; }

        [XmlArrayAttribute("Scores")]
        [XmlArrayItem("ScoreItem", typeof(Core.ScoreItem))]
        public List<Core.ScoreItem> Scores { get; set; }

        [XmlArrayAttribute("DocumentTypes")]
        [XmlArrayItem("DocumentTypeItem", typeof(Core.DocumentTypeItem))]
        public List<Core.DocumentTypeItem> DocumentTypes { get; set; }

        public TQAProfile() 
        {
            this.Version = "1.0";
            // Created takes the local clock at construction; XmlSerializer runs this constructor
            // first, so a stored Created attribute replaces it and a file without one keeps the
            // load time.
            this.Created = DateTime.Now;

            // Non-null defaults mean a profile missing any of these elements still has a Threshold
            // and empty lists.
            this.Threshold = new Core.Threshold();
            this.Categories = new List<Core.CategoryItem>();
            this.Severities = new List<Core.SeverityItem>();
            this.Scores = new List<Core.ScoreItem>();
            this.DocumentTypes = new List<Core.DocumentTypeItem>();
        }
    }
}
