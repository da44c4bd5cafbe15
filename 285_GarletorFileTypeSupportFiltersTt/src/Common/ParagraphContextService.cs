using Garletor.FileTypeSupport.Filters.Ttx.Entities;
using Garletor.FileTypeSupport.Framework.Core.Utilities.NativeApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Ttx.Common
{
    /// <summary>
    /// Builds the context of a paragraph unit: a paragraph whose default formatting is that of the
    /// df nodes open where the paragraph starts.
    /// </summary>
    public class ParagraphContextService
    {
        public const string ParagraphContextType = "garletor:paragraph";

        private readonly IPropertiesFactory _propertiesFactory;
        private readonly ITtxFormattingProperties _ttxFormatting;

        public ParagraphContextService(IPropertiesFactory propertiesFactory, ITtxFormattingProperties ttxFormatting)
        {
            _propertiesFactory = propertiesFactory;
            _ttxFormatting = ttxFormatting;
        }

        public IContextProperties CreateParagraphContext()
        {
            var contextInfo = _propertiesFactory.CreateContextInfo(ParagraphContextType);
            StandardContextTypes.ContextData data;
            if (StandardContextTypes.StandardContextData.TryGetValue(ParagraphContextType, out data))
            {
                contextInfo.DisplayName = data.Name;
                contextInfo.DisplayCode = data.Code;
                contextInfo.Description = data.Description;
                contextInfo.DisplayColor = data.Color;
            }
            contextInfo.DefaultFormatting = _ttxFormatting.FormattingGroup;

            var contextProperties = _propertiesFactory.CreateContextProperties();
            contextProperties.Contexts.Add(contextInfo);
            return contextProperties;
        }
    }
}
