using System.Windows.Controls;

namespace Garletor.TranslationStudio.Common.BatchProcessing.New;

/// <summary>
/// Interaction logic for RetrofitPage.xaml
/// </summary>
public partial class RetrofitPage : UserControl
{
    /// <summary>
    /// Initializes a new instance of the <see cref="RetrofitPage"/> class.
    /// </summary>
    public RetrofitPage()
    {
        // Builds the file explorer declared in the XAML; the FileExplorer field stays null until
        // this call returns.
        InitializeComponent();
    }
}
