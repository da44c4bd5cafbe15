/*
 * Enumerates the two sides, left or right, for aligning buttons.
 */
namespace OpenAI.Provider.Controls
{
    public enum ButtonsAlignment
    {
        Left,
        Right
    }
}
