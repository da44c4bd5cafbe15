using System.Drawing;

namespace Garletor.TellMe.ProviderApi
{
    /// <summary>
    /// Base of the actions a provider offers; the search indexes each action under its keywords.
    /// </summary>
    public abstract class AbstractTellMeAction : ITellMeAction
    {
        public string Name { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// Words the action is found by; each word of a keyword is indexed on its own.
        /// </summary>
        public string[] Keywords { get; set; }

        public virtual string Category { get; set; }

        public virtual Icon Icon { get; }

        public abstract bool IsAvailable { get; }

        public abstract void Execute();
    }
}
