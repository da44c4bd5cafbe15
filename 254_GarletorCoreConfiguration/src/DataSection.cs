/*
 * Data configuration section exposing two collections, "areas" and "providers", each read through
 * the base indexer and cast to its collection type. The serialization overrides only defer to the
 * base implementation.
 */
namespace Garletor.Core.Configuration
{
using System.Configuration;
using System.Xml;

// <summary>
// Data service configuration
// </summary>
   public class DataSection : ConfigurationSection
   {
      public DataSection()
      {
      }

      /// <summary>
      /// IsDefaultCollection = false means entries sit inside a named areas child element rather
      /// than directly under the section.
      /// </summary>
      [ConfigurationProperty ("areas", IsDefaultCollection = false) ]
      public DataAreaElementCollection Areas
      {
         get
         {
            return (DataAreaElementCollection)base["areas"];
         }
      }

      [ConfigurationProperty ("providers", IsDefaultCollection = false) ]
      public DataProviderElementCollection Providers
      {
         get
         {
            return (DataProviderElementCollection)base["providers"];
         }
      }

      protected override void DeserializeSection(XmlReader reader)
      {
         base.DeserializeSection(reader);
      }

      protected override string SerializeSection(ConfigurationElement parentElement, string name, ConfigurationSaveMode saveMode)
      {
         return base.SerializeSection(parentElement, name, saveMode);
      }

   }
}
