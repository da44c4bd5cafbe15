/*
 * Plain holder for one segment's grouping inputs: confirmation level, translation origin, lock
 * state and the analysis bands used to bucket fuzzy match percentages.
 */
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.ProjectApi;
using System.Collections.Generic;

namespace Garletor.TranslationStudio.LanguageCloud.Statistics
{
    public class DimensionValues
    {
        public ConfirmationLevel ConfirmationLevel { get; set; }
        public ITranslationOrigin TranslationOrigin { get; set; }
        public bool IsLocked { get; set; }
        public IEnumerable<IAnalysisBand> AnalysisBands { get; set; }
    }
}
