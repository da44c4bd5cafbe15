using Garletor.FileTypeSupport.Filters.Ttx.Entities;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Ttx.Common
{
    /// <summary>
    /// Holds what the context of a paragraph unit is made from: the properties factory and the
    /// formatting of the df nodes open where the paragraph starts.
    /// </summary>
    public class ParagraphContextService
    {
        private readonly IPropertiesFactory _propertiesFactory;
        private readonly ITtxFormattingProperties _ttxFormatting;

        public ParagraphContextService(IPropertiesFactory propertiesFactory, ITtxFormattingProperties ttxFormatting)
        {
            _propertiesFactory = propertiesFactory;
            _ttxFormatting = ttxFormatting;
        }
    }
}
