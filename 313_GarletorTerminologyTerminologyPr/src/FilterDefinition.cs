/*
 * Identifies a filter by a numeric ID and a display name.
 */
namespace Garletor.Terminology.TerminologyProvider.Core
{
    public class FilterDefinition 
    {
        public int ID { get; set; }

        public string Name { get; set; }
    }
}
