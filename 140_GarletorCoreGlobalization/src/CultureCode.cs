/*
 * Wraps a culture name string so that a CultureInfo, a LanguageBase or a plain string can be used
 * wherever a culture is expected, through the constructors and implicit conversions. Names compare
 * and hash without regard to case. Converting back to CultureInfo does not build the culture
 * directly: it asks the language registry's culture metadata manager and blocks the caller until
 * that asynchronous lookup finishes.
 */
using System;
using System.Globalization;
using System.Diagnostics.CodeAnalysis;
using Garletor.Core.Globalization.UnitMetadata;
using Garletor.Core.Globalization.LanguageRegistry;

namespace Garletor.Core.Globalization
{
    public class CultureCode
    {
        public CultureCode(CultureInfo ci)
        {
            if (ci == null)
            {
                throw new ArgumentNullException(nameof(ci));
            }
            Name = ci.Name;
        }

        /// <summary>
        /// Name becomes the language's IsoAbbreviation, which is null when the language has no
        /// code.
        /// </summary>
        public CultureCode(LanguageBase l)
        {
            Name = l.IsoAbbreviation;
        }

        public CultureCode(string name)
        {
            if (name == null)
            {
                throw new ArgumentNullException(nameof(name));
            }
            Name = name;
        }

        /// <summary>
        /// Provides access to the invariant culture that is culture insensitive.
        /// </summary>
        public static CultureInfo InvariantCulture => CultureInfo.InvariantCulture;

        /// <summary>
        /// Drops a leading "x-" and then everything from the first hyphen: "x-en-US" gives "en",
        /// "pt-BR" gives "pt", and "de" stays "de".
        /// </summary>
        public string RegionNeutralName
        {
            get
            {
                string res = Name;
                if (res.StartsWith("x-", StringComparison.Ordinal))
                {
                    res = res.Substring(2);
                }
                int i = res.IndexOf('-');
                if (i > -1)
                {
                    res = res.Substring(0, i);
                }
                return res;
            }
        }

        /// <summary>
        /// A CultureInfo also counts as equal, so "EN-us" equals both the culture "en-US" and a
        /// CultureCode "en-us". Both names are lowercased invariantly and then compared ordinally.
        /// </summary>
        public override bool Equals(object obj)
        {
            CultureInfo ci = obj as CultureInfo;
            if (ci != null)
            {
                return string.CompareOrdinal(ci.Name.ToLowerInvariant(), Name.ToLowerInvariant()) == 0;
            }
            var code = obj as CultureCode;
            return code != null && string.CompareOrdinal(code.Name.ToLowerInvariant(), Name.ToLowerInvariant()) == 0;
        }

        public override int GetHashCode()
        {
            return Name.ToLowerInvariant().GetHashCode();
        }

        public string Name { get; }

        public static implicit operator CultureCode(CultureInfo ci)
        {
            return ci == null ? null : new CultureCode(ci);
        }

        public static implicit operator CultureCode(LanguageBase l)
        {
            return l == null ? null : new CultureCode(l);
        }

        public static implicit operator CultureCode(string name)
        {
            return name == null ? null : new CultureCode(name);
        }

        public static implicit operator CultureInfo(CultureCode code)
        {
            if (code == null)
            {
                return null;
            }
            // The lookup runs on a pool thread while the caller waits, and an exception from the
            // lookup reaches the caller unchanged.
            return LegacyAsyncHelpers.WrapUnavoidableAsyncCode(async () =>
            {
                var api = LanguageRegistryApiAsync.GetCompatibilityInstance();
                return await api.CultureMetadataManager.GetStableCultureInfoAsync(code);
            });
        }

        public static implicit operator string(CultureCode code)
        {
            return code?.ToString();
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
