/*
 * Serializes as an AssessmentSeverities element with one Severity element per item, matching the
 * item's own contract name.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Garletor.Core.Package.Settings.SettingTypes
{
    [CollectionDataContract(Namespace = "http://www.garletor.com/projectapi", Name = "AssessmentSeverities", ItemName = "Severity")]
    public class AssessmentSeverityConfigurationList : List<AssessmentSeverityConfigurationItem>
    {
    }
}
