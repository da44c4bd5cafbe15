// Stand-in for Microsoft.Cci.AssemblyIdentity: name, version and public key token of an assembly.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Cci
{
    public sealed class AssemblyIdentity : UnitIdentity
    {
        /// <summary>
        /// Takes no location, unlike CCI's AssemblyIdentity, whose constructor also takes the file
        /// location kept in Location.
        /// </summary>
        public AssemblyIdentity(IName name, string culture, Version version, IEnumerable<byte> publicKeyToken)
            : base(name)
        {
            Culture = culture ?? string.Empty;
            Version = version ?? new Version(0, 0, 0, 0);
            PublicKeyToken = (publicKeyToken ?? new byte[0]).ToArray();
        }

        public string Culture { get; private set; }

        public Version Version { get; private set; }

        public IEnumerable<byte> PublicKeyToken { get; private set; }

        public override string ToString()
        {
            string token = string.Concat(PublicKeyToken.Select(b => b.ToString("x2")));
            return string.Format("{0}, Version={1}, Culture={2}, PublicKeyToken={3}", Name.Value, Version,
                Culture.Length == 0 ? "neutral" : Culture, token.Length == 0 ? "null" : token);
        }
    }
}
