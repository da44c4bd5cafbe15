using System.Collections.Generic;
using System.Linq;

namespace OpenAI.Provider.API.Models
{
    /// <summary>
    /// The connections file: the AI services the user set up.
    /// </summary>
    public class AIConfiguration : Interfaces.IAIConfiguration
    {
        public List<ModelConnection> Connections { get; set; }

        /// <summary>
        /// The selected connection, else the first; null when there is none.
        /// </summary>
        public ModelConnection GetDefaultConnection()
        {
            return Connections?.FirstOrDefault(connection => connection.Selected) ?? Connections?.FirstOrDefault();
        }
    }
}
