/*
 * Holds the start and end marker format strings, whose {0} is filled through string.Format. It
 * also holds encoded forms of the marker prefix and suffix, built at type initialization with a
 * shared transcoder.
 */
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.Annotation;

namespace Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers
{

    public static class AnnotationConstants
    {
        public const string StartAnnotationFormat = "GARLETOR/{0}/GARLETOR";
        public const string EndAnnotationFormat = "GARLETOR/-/{0}/GARLETOR";

        /// <summary>
        /// Static initializers run in textual order, so this field must stay above the fields that
        /// call it or it would still be null when they run.
        /// </summary>
        private static readonly AnnotationTranscoder AnnotationTranscoder = new AnnotationTranscoder();

        [System.Obsolete("Depends on the annotator, should not be used from here.")]
        public static readonly string GarletorSlashEncoded = AnnotationTranscoder.Encode("GARLETOR/");
        [System.Obsolete("Depends on the annotator, should not be used from here.")]
        public static readonly string SlashGarletorEncoded = AnnotationTranscoder.Encode("/GARLETOR");
    }
}
