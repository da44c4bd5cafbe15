using System.Text;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Common;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using IContextInfo = Garletor.FileTypeSupport.Framework.NativeApi.IContextInfo;

namespace Garletor.FileTypeSupport.Filters.DotNetLibraries.Parser.Common
{
    internal static class ParserHelper
    {
        /// <summary>
        /// Adds the text to the source of the paragraph unit with its hot key marker as a placeholder: "&amp;Save" gives
        /// a placeholder "&amp;" and the text "Save". A doubled marker is the character itself and stays in the text,
        /// once; the context records the hot key character that the text carries.
        /// </summary>
        public static void SplitTextIntoMarkupData(IParagraphUnit paragraphUnit, string text, char hotKeyCharacter,
            GarletorFrameworkService garletorFrameworkService, IContextInfo contextInfo)
        {
            var hotKeyPosition = HotKeyHelper.GetHotKeyPosition(text, hotKeyCharacter);
            // A marker at the very end marks no key: it stays text, as the control shows it.
            if (hotKeyPosition == text.Length - 1)
            {
                hotKeyPosition = -1;
            }

            AddText(paragraphUnit, hotKeyPosition < 0 ? text : text.Substring(0, hotKeyPosition), hotKeyCharacter, garletorFrameworkService);
            if (hotKeyPosition < 0)
            {
                return;
            }

            paragraphUnit.Source.Add(garletorFrameworkService.CreatePlaceholder(hotKeyCharacter.ToString()));
            contextInfo.SetMetaData("hotKeyCharacter", hotKeyCharacter.ToString());
            AddText(paragraphUnit, text.Substring(hotKeyPosition + 1), hotKeyCharacter, garletorFrameworkService);
        }

        private static void AddText(IParagraphUnit paragraphUnit, string escapedText, char hotKeyCharacter, GarletorFrameworkService garletorFrameworkService)
        {
            if (string.IsNullOrEmpty(escapedText))
            {
                return;
            }

            var doubled = new string(hotKeyCharacter, 2);
            var text = new StringBuilder(escapedText).Replace(doubled, hotKeyCharacter.ToString()).ToString();
            paragraphUnit.Source.Add(garletorFrameworkService.CreateText(text));
        }
    }
}
