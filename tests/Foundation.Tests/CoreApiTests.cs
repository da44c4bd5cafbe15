/*
 * Checks that LDAP results serialized by ToXml and parsed back through the XmlReader constructor
 * keep their result count and their multi-valued properties in order. The field map must survive
 * too, reappearing when the read copy is serialized again.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Garletor.Core.Api.DataContract.Ldap;
using Xunit;

namespace Garletor.Foundation.Tests
{
    public class CoreApiTests
    {
        [Fact]
        public void LdapResultsWrittenAsXmlReadBackWithFieldMapAndMultiValuedProperties()
        {
            var results = new LdapResultsEntity
            {
                FieldMap = new LdapFieldMapEntity(new Dictionary<string, string> { { "mail", "Email" } }),
                Results = new[]
                {
                    new LdapSearchResultEntity(new Dictionary<string, List<string>> { { "Email", new List<string> { "a@example.test", "b@example.test" } } }),
                    new LdapSearchResultEntity(new Dictionary<string, List<string>> { { "Name", new List<string> { "Anna" } } })
                }
            };

            var read = new LdapResultsEntity(XmlReader.Create(new StringReader(results.ToXml())));

            Assert.Equal(2, read.Results.Length);
            Assert.Equal(new[] { "a@example.test", "b@example.test" }, read.Results[0].Properties["Email"]);
            Assert.Equal("Anna", read.Results[1].Properties["Name"].Single());
            // The field map's key is written as the ldapName attribute and its value as extName.
            Assert.Contains("ldapName=\"mail\" extName=\"Email\"", read.ToXml());
        }
    }
}
