namespace Garletor.Core.Configuration
{
   using System.Configuration;

   // <summary>
   // A data provider of the data section, named by its "name" attribute.
   // </summary>
   public sealed class DataProviderElement : ConfigurationElement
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
