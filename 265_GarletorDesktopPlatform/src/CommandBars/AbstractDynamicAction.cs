namespace Garletor.Desktop.Platform.CommandBars
{
    /// <summary>
    /// Base class for defining dynamic actions programmatically.
    /// </summary>
    public abstract class AbstractDynamicAction : AbstractAction, IDynamicAction
    {
        /// <summary>
        /// Creates an instance of the <see cref="AbstractDynamicAction"/> class using the specified id and text.
        /// </summary>
        /// <param name="id">A unique identifier for this action instance.</param>
        /// <param name="text">The action text.</param>
        protected AbstractDynamicAction(string id, string text)
        {
            // The id must be unique among actions, because it identifies this instance.
            Id = id;
            Text = text;
        }
    }
}
