using System.Windows;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.Workflow
{
    /// <summary>
    /// Freezable holder for one Data value. A Freezable placed in resources inherits a data
    /// context, so XAML can bind Data there and reach it from elements outside the visual tree.
    /// </summary>
    public class BindingProxy : Freezable
    {
        protected override Freezable CreateInstanceCore()
        {
            return new BindingProxy();
        }

        public object Data
        {
            get => GetValue(DataProperty);
            set => SetValue(DataProperty, value);
        }

        public static readonly DependencyProperty DataProperty = DependencyProperty.Register(
            "Data", typeof(object), typeof(BindingProxy));
    }
}
