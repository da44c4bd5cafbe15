using System.Collections.Generic;

namespace OpenAI.Provider.API.Models
{
    /// <summary>
    /// The JSON a model answers with: its translation units.
    /// </summary>
    public class TransUnitCollection
    {
        public List<TransUnit> TransUnits { get; set; }
    }
}
