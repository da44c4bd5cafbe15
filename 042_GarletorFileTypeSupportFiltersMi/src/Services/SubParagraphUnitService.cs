using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using static Garletor.FileTypeSupport.Framework.Core.Utilities.NativeApi.StandardContextTypes;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services
{
    /// <summary>
    /// Builds sub paragraph units and custom paragraph units from text or markup, attaching context
    /// information for translators.
    /// </summary>
    internal class SubParagraphUnitService
    {
        private readonly DocxTextConversionService _docxTextConversionService;
        private readonly SymbolConversionService _symbolConversionService;
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly ContextInformationBuilderService _contextInformationBuilderService;

        public SubParagraphUnitService(DocxTextConversionService docxTextConversionService,
            SymbolConversionService symbolConversionService,
            GarletorFrameworkService garletorFrameworkService,
            ContextInformationBuilderService contextInformationBuilderService)
        {
            _docxTextConversionService = docxTextConversionService;
            _symbolConversionService = symbolConversionService;
            _garletorFrameworkService = garletorFrameworkService;
            _contextInformationBuilderService = contextInformationBuilderService;
        }
        /// <summary>
        /// Create sub paragraph unit for text using the context information from context type name
        /// </summary>
        /// <param name="textContent">text context</param>
        /// <param name="contextType">context type name</param>
        /// <returns>new instance of sub paragraph unit</returns>
        public virtual IParagraphUnit CreateTextSubParagraphUnit(string textContent, string contextType, string contextDescription = null)
        {
            // Text is first converted to tag elements, so escaped markup in it becomes tags and
            // not literal text.
            var data = ConvertTextToElements(textContent);
            // The context type must be one the builder already defines.
            var contextInfo = _contextInformationBuilderService.BuildContextInfoForAlreadyDefinedContextType(contextType);
            return _garletorFrameworkService.CreateSubParagraphUnitWithContextInfo(data, contextInfo, contextDescription);
        }


        /// <summary>
        /// Create sub paragraph unit from a provided text using the context information from context data
        /// </summary>
        /// <param name="textContent">text context</param>
        /// <param name="contextData">context information data</param>
        /// <returns>new instance of sub paragraph unit</returns>
        public virtual IParagraphUnit CreateTextSubParagraphUnit(string textContent, ContextData contextData)
        {
            var data = ConvertTextToElements(textContent);
            var contextInfo = _contextInformationBuilderService.CreateCustomContextInformation(contextData);
            // No description is passed here; any description comes only from the context data.
            return _garletorFrameworkService.CreateSubParagraphUnitWithContextInfo(data, contextInfo);
        }
        /// <summary>
        /// Create sub paragraph unit from a provided text using the context information from the parameters
        /// </summary>
        /// <param name="textContent">text context</param>
        /// <param name="contextCode">context code</param>
        /// <param name="contextName">context name</param>
        /// <param name="contextDescription">context description</param>
        /// <returns>new instance of sub paragraph unit</returns>
        public virtual IParagraphUnit CreateTextSubParagraphUnit(string textContent, string contextCode,
            string contextName, string contextDescription)
        {
            var data = ConvertTextToElements(textContent);
            var contextInfo = _garletorFrameworkService.CreateCustomContextInfo(contextCode, contextName, contextDescription);
            // The description is used twice, once in the context info and once on the unit itself.
            return _garletorFrameworkService.CreateSubParagraphUnitWithContextInfo(data, contextInfo, contextDescription);
        }

        /// <summary>
        /// Create sub paragraph unit from a list of data using the context information from context type name
        /// </summary>
        /// <param name="data">list of data items</param>
        /// <param name="contextType">context type name</param>
        /// <param name="contextInfoDescription">context information description</param>
        /// <returns>new instance of sub paragraph unit</returns>
        public virtual IParagraphUnit CreateSubParagraphUnitForContextType(List<IAbstractMarkupData> data, string contextType, string contextInfoDescription = null)
        {
            var contextInfo = _contextInformationBuilderService.BuildContextInfoForAlreadyDefinedContextType(contextType);
            return _garletorFrameworkService.CreateSubParagraphUnitWithContextInfo(data, contextInfo, contextInfoDescription);
        }

        /// <summary>
        /// Create sub paragraph unit for text using the context information from context type name
        /// </summary>
        /// <param name="data">text data content</param>
        /// <param name="contextType">context type name</param>
        /// <param name="description">context information description</param>
        /// <returns>new instance of sub paragraph unit</returns>
        public IParagraphUnit CreateSubParagraphUnitForContextType(IAbstractMarkupData data, string contextType,
            string description = null)
        {
            // Wraps the single item in a one-element list and uses the list overload.
            return CreateSubParagraphUnitForContextType(new List<IAbstractMarkupData> { data }, contextType, description);
        }

        /// <summary>
        /// Create a new custom paragraph unit with content from provided context information data
        /// See <see cref="CustomContextType"/> for more information of already defined types
        /// </summary>
        /// <param name="contextData">context information data</param>
        /// <returns>paragraph unit with the provided context information data</returns>
        public virtual IParagraphUnit CreateCustomParagraphUnit(ContextData contextData)
        {
            var contextInfo = _contextInformationBuilderService.CreateCustomContextInformation(contextData);
            return _garletorFrameworkService.CreateCustomParagraphUnit(contextInfo);
        }
        /// <summary>
        /// Create a new custom sub paragraph unit with content from data and provided context information data
        /// See <see cref="CustomContextType"/> for more information of already defined types
        /// </summary>
        /// <param name="data">content</param>
        /// <param name="contextData">context information data</param>
        /// <returns>new sub paragraph unit with content from data and provided context information data</returns>
        public virtual IParagraphUnit CreateCustomSubParagraphUnit(IEnumerable<IAbstractMarkupData> data, ContextData contextData)
        {
            var contextInfo = _contextInformationBuilderService.CreateCustomContextInformation(contextData);
            return _garletorFrameworkService.CreateCustomSubParagraphUnit(data, contextInfo);
        }

        public void AddCustomContextInformationToSubParagraphUnit(IParagraphUnit paragraphUnit, ContextData contextData)
        {
            var contextInformation = _contextInformationBuilderService.CreateCustomContextInformation(contextData);
            // Adds to the unit's existing contexts; contexts already present are kept, so calling
            // twice adds the context twice.
            paragraphUnit.Properties.Contexts.Contexts.Add(contextInformation);
        }
        /// <summary>
        /// Converts text to a list of <see cref="TagElement"/> by converting the text to a xml like structure
        /// using escape character as conversion.
        /// </summary>
        /// <param name="textContent">text context</param>
        /// <returns>list of <see cref="TagElement"/></returns>
        private List<IAbstractMarkupData> ConvertTextToElements(string textContent)
        {
            // Escape conversion has to run before tag population, because PopulateTagElements
            // works on the converted text.
            var convertedText = _docxTextConversionService.ConvertForward(textContent);
            return _symbolConversionService.PopulateTagElements(convertedText);
        }
    }
}
