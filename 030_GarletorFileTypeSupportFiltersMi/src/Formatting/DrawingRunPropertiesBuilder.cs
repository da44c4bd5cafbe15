using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Formatting
{
    /// <summary>
    /// Gathers the entities of one run properties element (a:rPr, a:defRPr or a:endParaRPr) as
    /// they are read, from its start tag to its end tag, and builds the run properties they give:
    /// each child element of the properties, with all it holds, is one child tag.
    /// </summary>
    internal class DrawingRunPropertiesBuilder
    {
        private readonly List<RunPropertiesChildTag> _childTags = new List<RunPropertiesChildTag>();
        private Entity _runPropertiesEntity;
        private List<Entity> _childEntities;
        private int _childDepth;

        /// <summary>
        /// True once the properties element has been read to its end.
        /// </summary>
        public bool IsComplete { get; private set; }

        /// <summary>
        /// Takes the next entity of the properties element; the first one given is the element
        /// itself.
        /// </summary>
        public void Add(Entity entity)
        {
            if (IsComplete)
            {
                return;
            }

            if (_runPropertiesEntity == null)
            {
                _runPropertiesEntity = entity.Clone();
                IsComplete = entity.IsEmptyTag();
                return;
            }

            if (_childDepth == 0)
            {
                AddAtPropertiesLevel(entity);
                return;
            }

            _childEntities.Add(entity.Clone());
            if (entity.IsStartTag())
            {
                _childDepth++;
            }
            else if (entity.IsEndTag())
            {
                _childDepth--;
                if (_childDepth == 0)
                {
                    _childTags.Add(new RunPropertiesChildTag(_childEntities));
                }
            }
        }

        public DrawingRunProperties Build()
        {
            return _runPropertiesEntity == null
                ? new DrawingRunProperties()
                : new DrawingRunProperties(_runPropertiesEntity, _childTags);
        }

        /// <summary>
        /// Builds the run properties written as markup (such as a tag pair keeps them).
        /// </summary>
        public static DrawingRunProperties FromEntities(IEnumerable<Entity> entities)
        {
            var builder = new DrawingRunPropertiesBuilder();
            foreach (var entity in entities)
            {
                if (entity.IsTag())
                {
                    builder.Add(entity);
                }
            }

            return builder.Build();
        }

        private void AddAtPropertiesLevel(Entity entity)
        {
            if (entity.IsEndTag())
            {
                IsComplete = true;
                return;
            }

            if (!entity.IsStartOrEmptyTag())
            {
                // Whitespace between the child elements is not kept.
                return;
            }

            _childEntities = new List<Entity> { entity.Clone() };
            if (entity.IsEmptyTag())
            {
                _childTags.Add(new RunPropertiesChildTag(_childEntities));
                return;
            }

            _childDepth = 1;
        }
    }
}
