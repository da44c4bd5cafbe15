/*
 * Connects the Visio filter to the preview framework. It gives a fixed component id, a builder
 * label and a BCM-based target generator id. When the base class asks for an annotator, it
 * supplies a Visio-specific segment annotator.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using Garletor.FileTypeSupport.Filters.PreviewCommon;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Filters.Visio.Preview;
using Newtonsoft.Json.Converters;
using Garletor.FileTypeSupport.Filters.Visio;

namespace Garletor.FileTypeSupport.Filters.Visio
{
    /// <summary>
    /// Provides a FileTypeComponent-compatible interface based on the serializable / RoundTrip architecture
    /// </summary>
    public class VisioFileTypePreviewComponent : AbstractFileTypePreviewComponentForSerializedBcm
    {
        internal const string Id = "VisioFileTypePreviewComponent";

        // Current Version: 1.0.0.0

        public override string FileTypePreviewComponentId { get { return VisioFileTypePreviewComponent.Id; } }
        public override string ComponentBuilderId { get { return "Visio v 1.0.0.0"; } }
        /// <summary>
        /// A new GeneratorId naming the BCM-based preview generator is built each time this
        /// property is read.
        /// </summary>
        public override GeneratorId TargetGeneratorId { get { return new GeneratorId("BcmBasedPreview"); } }

        public override IPartialBcmBasedSegmentAnnotator GetAnnotator()
        {
            // Each call returns a new annotator, so calls share no annotator state.
            return new VisioBcmSegmentAnnotator();
        }
    }
}
