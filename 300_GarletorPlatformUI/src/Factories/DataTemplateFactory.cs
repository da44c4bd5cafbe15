using System;
using System.Windows;
using System.Windows.Markup;

namespace Garletor.Platform.UI.Factories
{
    /// <summary>
    /// Registers implicit DataTemplates in a resource dictionary, so that a view model placed as
    /// content is shown with its view.
    /// </summary>
    public class DataTemplateFactory
    {
        private readonly ResourceDictionary _resourceDictionary;

        public DataTemplateFactory(ResourceDictionary resourceDictionary)
        {
            _resourceDictionary = resourceDictionary;
        }

        /// <summary>
        /// The key is the view model type, so a view model type can be registered once per
        /// dictionary.
        /// </summary>
        public void RegisterTemplate(Type viewModelType, Type viewType)
        {
            var template = CreateTemplate(viewModelType, viewType);
            _resourceDictionary.Add(template.DataTemplateKey, template);
        }

        private static DataTemplate CreateTemplate(Type viewModelType, Type viewType)
        {
            // Doubled braces keep the x:Type markup extension in the formatted text.
            var xaml = string.Format(@"<DataTemplate DataType=""{{x:Type vm:{0}}}""><v:{1} /></DataTemplate>",
                viewModelType.Name,
                viewType.Name);

            var parserContext = new ParserContext();
            parserContext.XamlTypeMapper = new XamlTypeMapper(new string[0]);
            parserContext.XamlTypeMapper.AddMappingProcessingInstruction("vm", viewModelType.Namespace, viewModelType.Assembly.FullName);
            parserContext.XamlTypeMapper.AddMappingProcessingInstruction("v", viewType.Namespace, viewType.Assembly.FullName);

            parserContext.XmlnsDictionary.Add("", "http://schemas.microsoft.com/winfx/2006/xaml/presentation");
            parserContext.XmlnsDictionary.Add("x", "http://schemas.microsoft.com/winfx/2006/xaml");
            parserContext.XmlnsDictionary.Add("vm", "vm");
            parserContext.XmlnsDictionary.Add("v", "v");

            return (DataTemplate)XamlReader.Parse(xaml, parserContext);
        }
    }
}
