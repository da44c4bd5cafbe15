namespace Garletor.Tools.Chainer
{
    /// <summary>
    /// The way a work flow moves on when a step finishes.
    /// </summary>
    public enum WorkflowDirection
    {
        /// <summary>
        /// On to the next step.
        /// </summary>
        Forward,

        /// <summary>
        /// Back to the previous step.
        /// </summary>
        Backward,

        /// <summary>
        /// Another name for <see cref="Backward"/>.
        /// </summary>
        Reverse = Backward
    }
}
