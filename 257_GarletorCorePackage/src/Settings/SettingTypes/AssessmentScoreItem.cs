using System;
using System.Runtime.Serialization;

namespace Garletor.Core.Package.Settings.SettingTypes
{
    /// <summary>
    /// Ties a category Id and a severity Id to a score.
    /// </summary>
    [DataContract(Namespace = "http://www.garletor.com/projectapi", Name = "Score")]
    public sealed class AssessmentScoreItem : IExtensibleDataObject
    {
        [DataMember(Name = "CategoryId")]
        public Guid CategoryId { get; set; }

        [DataMember(Name = "SeverityId")]
        public Guid SeverityId { get; set; }

        [DataMember(Name = "ScoreValue")]
        public int ScoreValue { get; set; }

        public ExtensionDataObject ExtensionData { get; set; }
    }
}
