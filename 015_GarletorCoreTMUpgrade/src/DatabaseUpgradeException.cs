using System.Runtime.Serialization;

namespace Garletor.Core.TM.Upgrade
{
    /// <summary>
    /// An exception reporting process errors during a database upgrade.
    /// </summary>
    [System.Serializable]
    public class DatabaseUpgradeException : System.Exception
    {
        /// <summary>
        /// Deserialization constructor used by the runtime serializer; kept protected so only
        /// serialization and subclasses call it.
        /// </summary>
        protected DatabaseUpgradeException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        /// <summary>
        /// Constructs an instance of this exception with an error message.
        /// </summary>
        /// <param name="message">Message text for this exception.</param>
        public DatabaseUpgradeException(string message) : base(message)
        {
        }
    }
}
