/*
 * Reads a resource compiled into the executing assembly as UTF-8 text. The full manifest name is
 * required, and a missing resource raises FileNotFoundException rather than returning null.
 */
using System.IO;
using System.Reflection;
using System.Text;

namespace OpenAI.Provider.Services
{
    public class EmbeddedResourceReader
    {
        private readonly Assembly _assembly;

        public EmbeddedResourceReader()
        {
            _assembly = Assembly.GetExecutingAssembly();
        }

        public string ReadResourceAsString(string resourceName)
        {
            using (Stream stream = _assembly.GetManifestResourceStream(resourceName))
            {
                // GetManifestResourceStream returns null for an unknown name, which is turned into
                // an exception here.
                if (stream == null)
                    throw new FileNotFoundException($"Embedded resource '{resourceName}' not found.");

                using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
                {
                    return reader.ReadToEnd();
                }
            }
        }
    }
}
