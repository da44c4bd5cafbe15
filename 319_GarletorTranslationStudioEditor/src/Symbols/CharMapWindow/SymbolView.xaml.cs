/*
 * Code-behind for one character cell, which only loads its XAML content.
 */
namespace Garletor.TranslationStudio.Editor.Symbols.CharMapWindow
{
    public partial class SymbolView
    {
        public SymbolView()
        {
            InitializeComponent();
        }
    }
}
