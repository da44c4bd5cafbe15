namespace Garletor.TranslationStudio.Plugins.Symbols.CharMapWindow
{
    /// <summary>
    /// Interaction logic for SymbolView.xaml
    /// </summary>
    public partial class SymbolView
    {
        public SymbolView()
        {
            // Loads the XAML; the charcter TextBlock field stays null until this has run.
            InitializeComponent();
        }
    }
}
