using System.Drawing;

namespace Garletor.TellMe.ProviderApi
{
    /// <summary>
    /// One result of the "tell me" search: what the box shows and what runs when the user picks it.
    /// </summary>
    public interface ITellMeAction
    {
        string Name { get; }

        string Description { get; }

        /// <summary>
        /// Heading under which the result is grouped.
        /// </summary>
        string Category { get; }

        Icon Icon { get; }

        /// <summary>
        /// False when the action can't run in the current state of the application.
        /// </summary>
        bool IsAvailable { get; }

        void Execute();
    }
}
