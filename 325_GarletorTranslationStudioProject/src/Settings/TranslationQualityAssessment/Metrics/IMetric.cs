/*
 * Declares a metric contract that exposes one read-write string Value.
 */
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.TranslationQualityAssessment.Metrics
{
    internal interface IMetric
    {
        string Value { get; set; }
    }
}
