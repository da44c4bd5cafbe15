/*
 * Read-only view of an authentication configuration element. It has two required string
 * attributes, validationKey and encryptionKey, both marked as keys, and two optional algorithm
 * names. Each getter reads its attribute through the base ConfigurationElement indexer, using the
 * same name given in its ConfigurationProperty attribute.
 */
using System.Configuration;

namespace Garletor.Core.Configuration
{
   public class AuthenticationElement : ConfigurationElement
   {

      public AuthenticationElement()
      {
      }

      [ConfigurationProperty ("validationKey", IsRequired = true, IsKey = true) ]
      public string ValidationKey
      {
         get
         {
            return (string)base["validationKey"];
         }
      }

      [ConfigurationProperty ("encryptionKey", IsRequired = true, IsKey = true) ]
      public string EncryptionKey
      {
         get
         {
            return (string)base["encryptionKey"];
         }
      }

      [ConfigurationProperty ("encryptionAlgorithm", IsRequired = false, IsKey = false) ]
      public string EncryptionAlgorithm
      {
         get
         {
            // Optional, so this getter may return null or the configuration system's default when
            // the attribute is absent.
            return (string)base["encryptionAlgorithm"];
         }
      }
        
      [ConfigurationProperty ("hashAlgorithm", IsRequired = false, IsKey = false ) ]
      public string HashAlgorithm
      {
          get
          {
              return (string)base["hashAlgorithm" ];
          }
      }
   }
}
