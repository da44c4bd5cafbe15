/*
 * Plain value-type records for login details, per-language font settings, a named filter with a
 * penalty and an expression, and four translation memory switches. They have no behaviour of their
 * own, so callers fill and read them field by field.
 */
using System.Collections.Concurrent;
using System.Windows;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.Utilities.TWindow.Controls;
using System.Xml.Serialization;
using Garletor.Core.Globalization;

namespace Garletor.Utilities.TWindow.DataLayer
{
    /// <summary>
    /// Being structs, these records are copied on assignment, so changing a field on a copy leaves
    /// the original unchanged.
    /// </summary>
    public struct Credentials
    {
        public string Username;
        public string Password;
    }

    public struct LanguageSerializationSettings
    {
        public string FontName;
        public int FontSize;
    }

    public struct FilterSerializationHelper
    {
        public string Name;
        public int Penalty;
        public string Expression;
    }

    public struct TMParams
    {
        public bool IsEnabled;
        public bool IsUpdateEnabled;
        public bool IsLookupEnabled;
        public bool IsConcordanceEnabled;
    }
}
