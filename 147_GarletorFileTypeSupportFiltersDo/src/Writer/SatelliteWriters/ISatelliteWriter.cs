using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.DotNetLibraries.Writer.SatelliteWriters
{
    /// <summary>
    /// Puts the resources of the translated paragraph units into the satellite the generator makes.
    /// </summary>
    internal interface ISatelliteWriter
    {
        ParagraphUnitTextCollector ParagraphUnitTextCollector { get; set; }

        string TargetCulture { get; set; }

        SatelliteGenerator SatelliteGenerator { get; set; }

        bool TargetIsRtl { get; set; }

        void ProcessParagraphUnit(IParagraphUnit paragraphUnit, ContentRestriction contentRestriction);

        /// <summary>
        /// Called once all paragraph units are processed, before the satellite is generated.
        /// </summary>
        void EndOfFile();
    }
}
