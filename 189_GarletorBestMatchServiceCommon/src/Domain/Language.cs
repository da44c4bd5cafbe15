/*
 * Holds a language for display: its culture name, English and display names, and a flag image.
 * These are filled from a core globalization language, or left empty by the parameterless
 * constructor. Equality and hash code use only CultureName, so two instances with the same culture
 * match in sets and lookups whatever their other fields hold.
 */
using System.Drawing;
using Garletor.BestMatchService.Common.Translation.V2;
using Garletor.Core.Globalization;
using Garletor.Core.Globalization.LanguageRegistry;
using Garletor.Platform.UI.FlagsControls;

namespace Garletor.BestMatchService.Common.Domain
{
    public class Language
    {
        /// <summary>
        /// Id is set by neither constructor.
        /// </summary>
        public string Id { get; set; }

        public string CultureName { get; set; }

        public string Name { get; set; }

        public string FullName { get; set; }

        public Image Image { get; set; }

        public Language()
        {
        }

        public Language(Core.Globalization.Language language)
        {
            CultureName = language.CultureInfo.Name;
            Name = language.EnglishName;
            FullName = language.DisplayName;
            // The flag is taken from FlagResources for the same core language that supplied the
            // names.
            Image = new FlagResources(language).Image;
        }

        public override bool Equals(object obj)
        {
            var language = obj as Language;
            return language != null && CultureName.Equals(language.CultureName);
        }

        public override int GetHashCode()
        {
            return CultureName.GetHashCode();
        }
    }
}
