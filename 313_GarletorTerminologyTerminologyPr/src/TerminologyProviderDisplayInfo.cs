/*
 * Name and tooltip text shown for a terminology provider.
 */
namespace Garletor.Terminology.TerminologyProvider.Core
{
    public class TerminologyProviderDisplayInfo  
    {
        public string Name { get; set; }

        public string TooltipText { get; set; }
    }
}
