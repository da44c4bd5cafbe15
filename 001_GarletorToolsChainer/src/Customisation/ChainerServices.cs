using System.Collections.Generic;

namespace Garletor.Tools.Chainer.Customisation
{
    /// <summary>
    /// What the chainer offers its customisations (dialog steps, conditions).
    /// </summary>
    public static class ChainerServices
    {
        /// <summary>
        /// The values the steps of a work flow share, by name: settings and texts the chainer loads, and
        /// what the steps collect from the user.
        /// </summary>
        public static IDictionary<string, object> DataStore { get; } = new Dictionary<string, object>();
    }
}
