namespace Garletor.Core.Configuration
{
   using System.Configuration;

   // <summary>
   // The data areas of the data section, keyed by their file.
   // </summary>
   [ConfigurationCollection(typeof(DataAreaElement))]
   public sealed class DataAreaElementCollection : ConfigurationElementCollection
   {
      protected override ConfigurationElement CreateNewElement()
      {
         return new DataAreaElement();
      }

      protected override object GetElementKey(ConfigurationElement element)
      {
         return ((DataAreaElement)element).PathToFile;
      }
   }
}
