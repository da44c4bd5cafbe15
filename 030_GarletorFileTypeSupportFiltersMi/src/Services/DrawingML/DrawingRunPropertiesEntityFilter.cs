/*
 * Rebuilds a drawing run-properties markup entity with the same name and tag kind, leaving out
 * some attributes. Filter copies each kept attribute into an EntityBuilder in source order.
 * IsIgnoredAttribute decides for each attribute: names on the fixed ignore list are always
 * dropped, and spacing and kerning are dropped only when the shared settings say so.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services.DrawingML
{
    internal class DrawingRunPropertiesEntityFilter
    {
        private readonly ICommonSettingsProvider _commonSettingsProvider;
        private static readonly IReadOnlyCollection<string> IgnoredAttributes = new List<string> { "lang", "dirty", "smtClean", "altLang", "err" };
        private static readonly IReadOnlyCollection<string> CharacterSpacingAttributes = new List<string> { "spc", "kern" };

        public DrawingRunPropertiesEntityFilter(ICommonSettingsProvider commonSettingsProvider)
        {
            _commonSettingsProvider = commonSettingsProvider;
        }

        public Entity Filter(Entity drawingRunPropertiesEntity)
        {
            var builder = new EntityBuilder();

            // Any entity that is not a start tag is rebuilt as an empty tag.
            builder = drawingRunPropertiesEntity.IsStartTag()
                ? builder.StartTag(drawingRunPropertiesEntity.Name)
                : builder.EmptyTag(drawingRunPropertiesEntity.Name);

            foreach (var attribute in drawingRunPropertiesEntity.Attributes.Where(a => !IsIgnoredAttribute(a)))
            {
                builder.AddAttribute(attribute.Name, attribute.Value);
            }

            return builder.Build();
        }

        private bool IsIgnoredAttribute(Infrastructure.MarkupReader.Attribute attribute)
        {
            // Attributes are matched by local name, not full name.
            if (IgnoredAttributes.Contains(attribute.LocalName))
            {
                return true;
            }

            // The setting is read on each call, so a change applies to the next attribute checked;
            // with it true, spc and kern are dropped, otherwise they are kept.
            var skipCharacterSpacing = _commonSettingsProvider.SkipCharacterSpacingAndKerning;

            return skipCharacterSpacing && CharacterSpacingAttributes.Contains(attribute.LocalName);
        }
    }
}
