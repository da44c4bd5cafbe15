using System.Runtime.Serialization;
using Garletor.Utilities.TWindow.DataLayer;
using Xunit;

namespace Garletor.Tools.Tests
{
    /// <summary>
    /// TWindow's settings file keeps the server credentials encrypted. Its settings class is built here without its
    /// constructor, which reads TWindow's WPF data provider that Mono can't load.
    /// </summary>
    public class TWindowSettingsTests
    {
        [Fact]
        public void StoredCredentialsAreWrittenEncryptedAndReadBackByAnotherInstance()
        {
            var writer = (DataProviderSerializationHelper)FormatterServices.GetUninitializedObject(typeof(DataProviderSerializationHelper));
            var reader = (DataProviderSerializationHelper)FormatterServices.GetUninitializedObject(typeof(DataProviderSerializationHelper));

            Credentials stored = writer.GetEncryptedCredentials("ann", "pa55word");
            Credentials restored = reader.GetDecryptedCredentials(stored);

            Assert.DoesNotContain("ann", stored.Username);
            Assert.DoesNotContain("pa55word", stored.Password);
            Assert.Equal("ann", restored.Username);
            Assert.Equal("pa55word", restored.Password);
        }
    }
}
