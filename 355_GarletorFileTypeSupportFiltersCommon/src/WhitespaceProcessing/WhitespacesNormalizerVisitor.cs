using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Common.WhitespaceProcessing
{
    /// <summary>
    /// Collapses runs of spaces and tabs in text to one space where the innermost setting asks for it:
    /// "AlwaysNormalize", or "NormalizeWithXmlSpaceOverride" without xml:space="preserve". A tag pair whose
    /// start tag carries "WhitespaceHandling" metadata ("setting;hasXmlSpace") opens a level of its own.
    /// </summary>
    public class WhitespacesNormalizerVisitor
    {
        public void NormalizeWhitespacesInside(IAbstractMarkupDataContainer container, Stack<EntityWhitespaceSetting> settings)
        {
            foreach (var item in container.ToList())
            {
                if (item is IText text && ShouldNormalize(settings))
                {
                    text.Properties.Text = Regex.Replace(text.Properties.Text, "[ \t]+", " ");
                }
                else if (item is ITagPair tagPair && tagPair.StartTagProperties.GetMetaData("WhitespaceHandling") is string metadata)
                {
                    var parts = metadata.Split(';');
                    settings.Push(new EntityWhitespaceSetting { WhitespaceSetting = parts.First(), HasXmlSpaceAttribute = string.Equals(parts.Last(), bool.TrueString, StringComparison.OrdinalIgnoreCase) });
                    NormalizeWhitespacesInside(tagPair, settings);
                    settings.Pop();
                }
                else if (item is IAbstractMarkupDataContainer inner)
                {
                    NormalizeWhitespacesInside(inner, settings);
                }
            }
        }

        private static bool ShouldNormalize(Stack<EntityWhitespaceSetting> settings)
        {
            if (settings.Count == 0) return false;
            var setting = settings.Peek();
            return setting.WhitespaceSetting == "AlwaysNormalize"
                || setting.WhitespaceSetting == "NormalizeWithXmlSpaceOverride" && !setting.HasXmlSpaceAttribute;
        }
    }
}
