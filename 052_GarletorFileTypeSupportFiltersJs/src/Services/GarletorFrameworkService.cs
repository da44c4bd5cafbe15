/*
 * Builds bilingual document items (text, placeholder tags, context info and paragraph units)
 * through an IDocumentItemFactory obtained from a delegate. Most methods invoke the delegate more
 * than once, for example once for the properties factory and once for the item itself, so no
 * factory instance is held. Ordinary paragraph units are Unlocked and carry one context of the
 * requested type. The structure unit is Structure-locked and uses the fixed context type
 * "StructureParagraphUnit".
 */
using System;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Json.Services
{
    /// <summary>
    /// Facade to wrap the Drarovex <see cref="IDocumentItemFactory"/> and handle inconsistencies and internals
    /// not available through the SDK
    /// </summary>
    internal class GarletorFrameworkService : IGarletorFrameworkService
    {
        /// <summary>
        /// Invoked on each call rather than resolved in the constructor, so a factory supplied
        /// after this service is created is still picked up.
        /// </summary>
        private readonly Func<IDocumentItemFactory> _documentFactoryFunc;

        public GarletorFrameworkService(Func<IDocumentItemFactory> documentFactoryFunc)
        {
            _documentFactoryFunc = documentFactoryFunc;
        }

        public IText CreateText(string text)
        {
            var textProperties = _documentFactoryFunc.Invoke().PropertiesFactory.CreateTextProperties(text);
            return _documentFactoryFunc.Invoke().CreateText(textProperties);
        }

        /// <summary>
        /// Public entry for a translatable unit: the context type string is turned into
        /// IContextInfo and passed to the private overload.
        /// </summary>
        public IParagraphUnit CreateParagraphUnit(string standardContextType)
        {
            IContextInfo contextInfo = CreateContextInfo(standardContextType);
           return CreateParagraphUnit(contextInfo);
        }

        public IParagraphUnit CreateStructureParagraphUnit()
        {
            var paragraphUnit = _documentFactoryFunc.Invoke().CreateParagraphUnit(LockTypeFlags.Structure);
            var contextProperty = _documentFactoryFunc.Invoke().PropertiesFactory.CreateContextProperties();
            var contextInfo = CreateContextInfo("StructureParagraphUnit");
            contextProperty.Contexts.Add(contextInfo);
            paragraphUnit.Properties.Contexts = contextProperty;
            return paragraphUnit;
        }

        private IParagraphUnit CreateParagraphUnit(IContextInfo contextInfo)
        {
             var paragraphUnit = _documentFactoryFunc.Invoke().CreateParagraphUnit(LockTypeFlags.Unlocked);
             var contextProperty = _documentFactoryFunc.Invoke().PropertiesFactory.CreateContextProperties();
             contextProperty.Contexts.Add(contextInfo);
             paragraphUnit.Properties.Contexts = contextProperty;
             return paragraphUnit;
        }

        public IPlaceholderTag CreatePlaceholder(string tagContent)
        {
            var placeholderTagProperties =
                _documentFactoryFunc.Invoke().PropertiesFactory.CreatePlaceholderTagProperties(tagContent);
            return _documentFactoryFunc.Invoke().CreatePlaceholderTag(placeholderTagProperties);
        }

        public IContextInfo CreateContextInfo(string contextType)
        {
            return _documentFactoryFunc.Invoke().PropertiesFactory.CreateContextInfo(contextType);
        }
    }
}
