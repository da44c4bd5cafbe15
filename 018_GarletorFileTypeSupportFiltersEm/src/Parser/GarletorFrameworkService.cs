/*
 * Wraps the framework's document item and properties factories so the parser can build paragraph
 * units, text items and context information. InitializeFactories must run before any other method,
 * because each create method uses the stored factories and throws NullReferenceException while
 * they are unset. The service keeps no other state, so one instance can serve many create calls
 * after it is set up.
 */
using Garletor.FileTypeSupport.Filters.Email.Common;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using System.Drawing;

namespace Garletor.FileTypeSupport.Filters.Email.Parser 
{
    internal class GarletorFrameworkService
    {
        private IDocumentItemFactory _documentItemFactory;
        private IPropertiesFactory _propertiesFactory;

        public void InitializeFactories(IDocumentItemFactory documentFactory, IPropertiesFactory propertiesFactory)
        {
            _documentItemFactory = documentFactory;
            _propertiesFactory = propertiesFactory;
        }

        public IParagraphUnit CreateParagraphUnit()
        {
            // Gives each new unlocked paragraph unit its own context properties object for callers
            // to fill.
            var paragraphUnit = _documentItemFactory.CreateParagraphUnit(LockTypeFlags.Unlocked);
            paragraphUnit.Properties.Contexts = _propertiesFactory.CreateContextProperties();
            return paragraphUnit;
        }

        public IText CreateText(string inputText)
        {
            // The text content travels in the text properties object, which the document factory
            // then wraps as an IText item.
            var properties = _propertiesFactory.CreateTextProperties(inputText);
            return _documentItemFactory.CreateText(properties);
        }

        public IContextInfo CreateStandardContextInfo(EmailContextInfoType type, string code, string name)
        {
            // The context type string is the enum member's name, so EmailContextInfoType.Subject
            // gives "Subject", while code and name only set what is displayed.
            var info = _propertiesFactory.CreateContextInfo(type.ToString());
            info.Purpose = ContextPurpose.Information;
            info.DisplayColor = Color.LightGray;
            info.DisplayCode = code;
            info.DisplayName = name;
            return info;
        }
    }
}
