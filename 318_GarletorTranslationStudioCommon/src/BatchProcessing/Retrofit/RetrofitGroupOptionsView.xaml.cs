/*
 * Code-behind for the retrofit group options view, whose constructor only builds the layout
 * defined in its XAML.
 */
using System.Windows.Controls;

namespace Garletor.TranslationStudio.Common.BatchProcessing.Retrofit;

/// <summary>
/// Interaction logic for RetrofitGroupOptionsView.xaml.
/// </summary>
public partial class RetrofitGroupOptionsView : UserControl
{
    public RetrofitGroupOptionsView()
    {
        InitializeComponent();
    }
}
