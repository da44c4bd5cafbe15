/*
 * Code-behind for a WPF user control that only loads its XAML layout.
 */
using System.Windows.Controls;

namespace Garletor.TranslationStudio.Common.BatchProcessing.New;

public partial class SelectTaskTemplateView : UserControl
{
    public SelectTaskTemplateView()
    {
        InitializeComponent();
    }
}
