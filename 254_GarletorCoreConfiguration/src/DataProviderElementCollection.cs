namespace Garletor.Core.Configuration
{
   using System.Configuration;

   // <summary>
   // The data providers of the data section, keyed by their name.
   // </summary>
   [ConfigurationCollection(typeof(DataProviderElement))]
   public sealed class DataProviderElementCollection : ConfigurationElementCollection
   {
      protected override ConfigurationElement CreateNewElement()
      {
         return new DataProviderElement();
      }

      protected override object GetElementKey(ConfigurationElement element)
      {
         return ((DataProviderElement)element).Name;
      }
   }
}
