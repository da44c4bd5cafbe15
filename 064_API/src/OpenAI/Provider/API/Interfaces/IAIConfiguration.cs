using System.Collections.Generic;
using OpenAI.Provider.API.Models;

namespace OpenAI.Provider.API.Interfaces
{
    /// <summary>
    /// The connections the user set up, as the settings windows edit them.
    /// </summary>
    public interface IAIConfiguration
    {
        List<ModelConnection> Connections { get; set; }
    }
}
