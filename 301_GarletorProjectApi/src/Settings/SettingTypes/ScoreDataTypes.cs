/*
 * Data contracts for assessment scores: each item ties a category Guid and a severity Guid to an
 * integer score, and the list is written as AssessmentScores with one Score element per entry.
 */
using System;
using System.Collections.Generic;
using Garletor.Core.Settings;
using System.Runtime.Serialization;

namespace Garletor.ProjectApi.Settings.SettingTypes
{
    [DataContract(Namespace = "http://www.garletor.com/projectapi", Name = "Score")]
    public sealed class AssessmentScoreItem : IExtensibleDataObject
    {
        [DataMember(Name = "CategoryId")]
        public Guid CategoryId { get; set; }
        [DataMember(Name = "SeverityId")]
        public Guid SeverityId { get; set; }
        [DataMember(Name = "ScoreValue")]
        public int ScoreValue { get; set; }
        /// <summary>
        /// Keeps undeclared elements so they are written back unchanged.
        /// </summary>
        public ExtensionDataObject ExtensionData { get; set; }
    }

    [CollectionDataContract(Namespace = "http://www.garletor.com/projectapi", Name = "AssessmentScores", ItemName = "Score")]
    public class AssessmentScoreItemList : List<AssessmentScoreItem>
    {
    }

}
