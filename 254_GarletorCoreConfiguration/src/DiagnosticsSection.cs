/*
 * Configuration section with one collection, read from the performanceCounters child element.
 */
namespace Garletor.Core.Configuration
{
using System.Configuration;

   public class DiagnosticsSection : ConfigurationSection
   {

      public DiagnosticsSection()
      {
      }

      [ConfigurationProperty("performanceCounters", IsDefaultCollection = false)]
      public PerformanceCounterElementCollection PerformanceCounters
      {
         get
         {
            return (PerformanceCounterElementCollection) base["performanceCounters"];
         }
      }

   }
}
