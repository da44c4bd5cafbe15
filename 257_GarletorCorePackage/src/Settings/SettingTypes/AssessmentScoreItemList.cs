/*
 * A plain list that data contract serialization writes as an AssessmentScores element with one
 * Score element per item.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Garletor.Core.Package.Settings.SettingTypes
{
    [CollectionDataContract(Namespace = "http://www.garletor.com/projectapi", Name = "AssessmentScores", ItemName = "Score")]
    public class AssessmentScoreItemList : List<AssessmentScoreItem>
    {
    }
}
