/*
 * Wraps the document item and properties factories to build paragraph units, text, context info
 * and comments for the parser. Every Create method uses the stored factories, so
 * InitializeFactories must be called before any of them.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Yaml.Parser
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
            // Each unit is created unlocked and gets its own fresh context properties, so contexts
            // can be added to it later.
            var paragraphUnit = _documentItemFactory.CreateParagraphUnit(LockTypeFlags.Unlocked);
            paragraphUnit.Properties.Contexts = _propertiesFactory.CreateContextProperties();
            return paragraphUnit;
        }

        public IText CreateText(string inputText)
        {
            var textProperties = _propertiesFactory.CreateTextProperties(inputText);
            return _documentItemFactory.CreateText(textProperties);
        }
        
        public IContextInfo CreateStandardContextInfo(string type)
        {
            return _propertiesFactory.CreateContextInfo(type);
        }
        
        public IContextInfo CreateNodeContextInfo(string path)
        {
            // Node contexts share the type "Node" and differ only by their description, which
            // holds the given path prefixed with "Path: ".
            var contextInfo = _propertiesFactory.CreateContextInfo("Node");
            
            contextInfo.DisplayName = "Node";
            contextInfo.DisplayCode = "N";
            contextInfo.Description = $"Path: {path}";
            contextInfo.DisplayColor = System.Drawing.Color.DarkSeaGreen;
            return contextInfo;
        }

        public ICommentProperties CreateCommentProperties()
        {
            return _propertiesFactory.CreateCommentProperties();
        }
        
        public IComment CreateComment(string text)
        {
            // Comments are created at Low severity.
            return _propertiesFactory.CreateComment(text, null, Severity.Low);
        }
    }
}
