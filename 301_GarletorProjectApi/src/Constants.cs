using System.Text;

namespace Garletor.ProjectApi
{
    public class Constants
    {
        /// <summary>
        /// The encoding a file is read in when sniffing found none.
        /// </summary>
        public static readonly Encoding DefaultFileEncoding = Encoding.UTF8;

        /// <summary>
        /// Being const, the value is copied into calling assemblies, so they must be rebuilt when
        /// it changes.
        /// </summary>
        public const int BcmMaxDeptJsonSerialisationSetting = 200;
    }
}
