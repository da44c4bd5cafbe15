/*
 * Creates implicit DataTemplates at run time that display a given view type for a given view model
 * type, and adds each one to the resource dictionary supplied at construction. RegisterTemplate
 * gets the parsed template from CreateTemplate, which writes XAML naming both types by short name
 * and maps the vm and v prefixes to their CLR namespaces and assemblies.
 */
using System;
using System.Windows;
using System.Windows.Markup;

namespace Garletor.MultiTerm.Desktop.Platform.WPF.Factories
{
    public class DataTemplateFactory
    {
        private ResourceDictionary _resourceDictionary;

        public DataTemplateFactory(ResourceDictionary resourceDictionary)
        {
            _resourceDictionary = resourceDictionary;
        }

        public void RegisterTemplate<TViewModel, TView>() 
            where TView : FrameworkElement
        {
            var template = CreateTemplate(typeof(TViewModel), typeof(TView));
            // This key comes from the template's DataType, so WPF applies the template to any
            // content of that view model type.
            var key = template.DataTemplateKey;
            _resourceDictionary.Add(key, template);
        }

        private DataTemplate CreateTemplate(Type viewModelType, Type viewType)
        {
            // Doubled braces escape string.Format: view model Foo and view Bar give <DataTemplate
            // DataType="{x:Type vm:Foo}"><v:Bar /></DataTemplate>.
            var xaml = string.Format(@"<DataTemplate DataType=""{{x:Type vm:{0}}}""><v:{1} /></DataTemplate>",
                viewModelType.Name,
                viewType.Name,
                viewModelType.Namespace,
                viewType.Namespace);

            var parserContext = new ParserContext();
            parserContext.XamlTypeMapper = new XamlTypeMapper(new string[0]);
            parserContext.XamlTypeMapper.AddMappingProcessingInstruction(
                "vm",
                viewModelType.Namespace,
                viewModelType.Assembly.FullName);
            parserContext.XamlTypeMapper.AddMappingProcessingInstruction(
                "v",
                viewType.Namespace,
                viewType.Assembly.FullName);

            parserContext.XmlnsDictionary.Add("", "http://schemas.microsoft.com/winfx/2006/xaml/presentation");
            parserContext.XmlnsDictionary.Add("x", "http://schemas.microsoft.com/winfx/2006/xaml");
            parserContext.XmlnsDictionary.Add("vm", "vm");
            parserContext.XmlnsDictionary.Add("v", "v");

            return (DataTemplate)XamlReader.Parse(xaml, parserContext);
        }
    }
}
