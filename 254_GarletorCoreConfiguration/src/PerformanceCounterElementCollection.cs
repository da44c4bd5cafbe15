namespace Garletor.Core.Configuration
{
   using System.Configuration;

   // <summary>
   // The performance counters of the diagnostics section, keyed by their name.
   // </summary>
   [ConfigurationCollection(typeof(PerformanceCounterElement))]
   public sealed class PerformanceCounterElementCollection : ConfigurationElementCollection
   {
      protected override ConfigurationElement CreateNewElement()
      {
         return new PerformanceCounterElement();
      }

      protected override object GetElementKey(ConfigurationElement element)
      {
         return ((PerformanceCounterElement)element).Name;
      }
   }
}
