namespace Garletor.Core.Configuration
{
   using System.Configuration;

   // <summary>
   // A performance counter of the diagnostics section, named by its "name" attribute.
   // </summary>
   public sealed class PerformanceCounterElement : ConfigurationElement
   {
      [ConfigurationProperty("name", IsRequired = true, IsKey = true)]
      public string Name
      {
         get
         {
            return (string)base["name"];
         }
      }
   }
}
