using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Formatting
{
    /// <summary>
    /// The run properties of DrawingML text (a:rPr, a:defRPr or a:endParaRPr): the properties
    /// element with its attributes, the child elements it holds, and the fonts those name.
    /// </summary>
    internal class DrawingRunProperties : IRunProperties<DrawingRunProperties>
    {
        private static readonly FormattingEntityEqualityComparer EntityComparer = new FormattingEntityEqualityComparer();
        private static readonly RunPropertiesEntityEqualityComparer ChildTagComparer = new RunPropertiesEntityEqualityComparer(EntityComparer);

        public DrawingRunProperties()
        {
            ChildTags = new List<RunPropertiesChildTag>();
        }

        public DrawingRunProperties(Entity runPropertiesEntity, IEnumerable<RunPropertiesChildTag> childTags)
        {
            RunPropertiesEntity = runPropertiesEntity;
            ChildTags = childTags.ToList();
        }

        /// <summary>
        /// The properties element itself, or null when the run has none.
        /// </summary>
        public Entity RunPropertiesEntity { get; set; }

        public List<RunPropertiesChildTag> ChildTags { get; }

        public bool IsEmpty => RunPropertiesEntity == null;

        /// <summary>
        /// The fonts the a:latin, a:ea, a:cs and a:sym children name.
        /// </summary>
        public DrawingFont DrawingFont
        {
            get
            {
                return new DrawingFont
                {
                    LatinFontTypeEntity = FirstEntityOf("latin"),
                    EastAsianFontTypeEntity = FirstEntityOf("ea"),
                    ComplexScriptFontTypeEntity = FirstEntityOf("cs"),
                    SymbolFontEntity = FirstEntityOf("sym")
                };
            }
        }

        /// <summary>
        /// The markup of the child elements, in order.
        /// </summary>
        public string GetAllInnerEntitiesTagContent()
        {
            return string.Concat(ChildTags.Select(childTag => childTag.ToTagContent()));
        }

        /// <summary>
        /// The whole properties element as markup: the element, its children and its end tag.
        /// </summary>
        public string ToTagContent()
        {
            if (IsEmpty)
            {
                return string.Empty;
            }

            var tagBuilder = new XmlTagBuilder();
            tagBuilder = ChildTags.Count == 0 ? tagBuilder.EmptyTag(RunPropertiesEntity.Name) : tagBuilder.StartTag(RunPropertiesEntity.Name);
            foreach (var attribute in RunPropertiesEntity.Attributes)
            {
                tagBuilder.AddAttribute(attribute.Name, attribute.Value);
            }

            return ChildTags.Count == 0
                ? tagBuilder.Build()
                : tagBuilder.Build() + GetAllInnerEntitiesTagContent() + new XmlTagBuilder().EndTag(RunPropertiesEntity.Name).Build();
        }

        /// <summary>
        /// What these properties have that the other's have not: attributes of another value and
        /// child elements it lacks.
        /// </summary>
        public DrawingRunProperties Diff(DrawingRunProperties other)
        {
            var attributes = Attributes().Where(attribute => !other.Attributes().Contains(attribute));
            var childTags = ChildTags.Where(childTag => !other.ChildTags.Contains(childTag, ChildTagComparer));
            return Build(attributes, childTags);
        }

        /// <summary>
        /// What these properties and the other's have both.
        /// </summary>
        public DrawingRunProperties Intersect(DrawingRunProperties other)
        {
            var attributes = Attributes().Where(attribute => other.Attributes().Contains(attribute));
            var childTags = ChildTags.Where(childTag => other.ChildTags.Contains(childTag, ChildTagComparer));
            return Build(attributes, childTags);
        }

        /// <summary>
        /// These properties over the other's: the attributes and child elements these set win,
        /// what only the other's set is kept.
        /// </summary>
        public DrawingRunProperties Override(DrawingRunProperties overridden)
        {
            if (IsEmpty)
            {
                return overridden ?? new DrawingRunProperties();
            }

            if (overridden == null || overridden.IsEmpty)
            {
                return this;
            }

            var childTags = ChildTags
                .Concat(overridden.ChildTags.Where(childTag => ChildTags.All(own => own.LocalName != childTag.LocalName)))
                .ToList();
            var builder = childTags.Count == 0
                ? new EntityBuilder().EmptyTag(RunPropertiesEntity.Name)
                : new EntityBuilder().StartTag(RunPropertiesEntity.Name);
            var attributes = Attributes()
                .Concat(overridden.Attributes().Where(attribute => !RunPropertiesEntity.HasAttribute(attribute.Name)))
                .Where(attribute => !string.IsNullOrEmpty(attribute.Value));
            foreach (var attribute in attributes)
            {
                builder.AddAttribute(attribute.Name, attribute.Value);
            }

            return new DrawingRunProperties(builder.Build(), childTags);
        }

        public bool Any()
        {
            return Attributes().Any() || ChildTags.Count > 0;
        }

        private IEnumerable<Attribute> Attributes()
        {
            return RunPropertiesEntity == null ? Enumerable.Empty<Attribute>() : RunPropertiesEntity.Attributes;
        }

        private DrawingRunProperties Build(IEnumerable<Attribute> attributes, IEnumerable<RunPropertiesChildTag> childTags)
        {
            var localName = RunPropertiesEntity?.LocalName ?? "rPr";
            var builder = new EntityBuilder().EmptyTag(localName, RunPropertiesEntity?.NamespacePrefix);
            // An attribute written empty carries nothing to compare, so it is not kept.
            foreach (var attribute in attributes.Where(attribute => !string.IsNullOrEmpty(attribute.Value)))
            {
                builder.AddAttribute(attribute.Name, attribute.Value);
            }

            return new DrawingRunProperties(builder.Build(), childTags);
        }

        private Entity FirstEntityOf(string childLocalName)
        {
            return ChildTags.FirstOrDefault(childTag => childTag.LocalName == childLocalName)?.Entities.FirstOrDefault();
        }
    }
}
