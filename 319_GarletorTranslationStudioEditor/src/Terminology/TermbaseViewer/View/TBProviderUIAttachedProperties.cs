/*
 * Defines an attached WPF property that carries a terminology provider viewer. When the value
 * changes on a TermbaseContentHost, the viewer's WinForms Control is placed in that host through
 * SetContent.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using Garletor.TranslationResourcesApi.TB;

namespace Garletor.TranslationStudio.Editor.Terminology.TermbaseViewer.View
{
    [ExcludeFromCodeCoverage]
    public class TBProviderUIAttachedProperties
    {
        public static readonly DependencyProperty TerminologyProviderUIProperty = DependencyProperty.RegisterAttached(
            "TerminologyProviderUI",
            typeof(ITerminologyProviderViewerWinFormsUI),
            typeof(TBProviderUIAttachedProperties),
            new PropertyMetadata(null, OnTBProviderUIChanged));

        public static ITerminologyProviderViewerWinFormsUI GetTerminologyProviderUI(DependencyObject obj)
        {
            return (ITerminologyProviderViewerWinFormsUI)obj.GetValue(TerminologyProviderUIProperty);
        }

        public static void SetTerminologyProviderUI(DependencyObject obj, ITerminologyProviderViewerWinFormsUI value)
        {
            obj.SetValue(TerminologyProviderUIProperty, value);
        }

        private static void OnTBProviderUIChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Changes on other element types, or to null, are ignored, so the host keeps whatever
            // content it last had.
            if (d is TermbaseContentHost ch && e.NewValue is ITerminologyProviderViewerWinFormsUI tbProviderUi)
            {
                ch.SetContent(tbProviderUi.Control);
            }
        }
    }
}
