namespace Garletor.Utilities.TWindow.Controls
{
    /// <summary>
    /// Tells that the list of translation providers changed.
    /// </summary>
    public delegate void TranslationProviderSelectorDelegate();
}
