/*
 * Sets Id and Text in the constructor, so a later Extension assignment keeps them rather than
 * using attribute values.
 */
namespace Garletor.MultiTerm.Desktop.Platform.CommandBars
{
    public abstract class AbstractDynamicAction : AbstractAction, IDynamicAction
    {
        protected AbstractDynamicAction(string id, string text)
        {
            Id = id;
            Text = text;
        }
    }
}
