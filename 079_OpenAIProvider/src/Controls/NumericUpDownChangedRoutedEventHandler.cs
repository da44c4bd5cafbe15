/*
 * Declares the handler signature: a sender object plus NumericUpDownChangedRoutedEventArgs.
 */
namespace OpenAI.Provider.Controls
{
    public delegate void NumericUpDownChangedRoutedEventHandler(object sender, NumericUpDownChangedRoutedEventArgs args);
}
