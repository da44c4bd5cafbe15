/*
 * Builds the writer's complex objects from parts by their tag name. A static table maps each
 * registered class's simple name to its type. CreateComplexObject reads the tag from the part's
 * tag content and makes an instance of the matching type. It then fills in the instance's header,
 * its STof attribute and the part's metadata, and throws for any tag without an entry.
 */
using Garletor.FileTypeSupport.Filters.Inx.Common;
using Garletor.FileTypeSupport.Filters.Inx.Objects;
using Garletor.FileTypeSupport.Filters.Inx.Objects.Complex;
using Garletor.FileTypeSupport.Filters.Inx.Objects.Complex.StoryParents;
using System.Collections.Generic;
using System.Globalization;

namespace Garletor.FileTypeSupport.Filters.Inx.Writer
{
    internal class WriterItemFactory
    {
        /// <summary>
        /// Keys are simple class names, so a tag must match a class name exactly, case included,
        /// under the default comparer.
        /// </summary>
        private static IDictionary<string, System.Type> objectCreators;

        /// <summary>
        /// Add throws on a duplicate key, so two registered types sharing a simple name would make
        /// this type initializer fail.
        /// </summary>
        static WriterItemFactory()
        {
            // complex objects factories

            objectCreators = new Dictionary<string, System.Type>();
            objectCreators.Add(typeof(Story).Name, typeof(Story));
            objectCreators.Add(typeof(Note).Name, typeof(Note));
            objectCreators.Add(typeof(Footnote).Name, typeof(Footnote));
            objectCreators.Add(typeof(Table).Name, typeof(Table));
            objectCreators.Add(typeof(HiddenText).Name, typeof(HiddenText));
            objectCreators.Add(typeof(Cell).Name, typeof(Cell));
            objectCreators.Add(typeof(TextVariableC3).Name, typeof(TextVariableC3));
            objectCreators.Add(typeof(Group).Name, typeof(Group));
            objectCreators.Add(typeof(Shape).Name, typeof(Shape));
            objectCreators.Add(typeof(TextFrame).Name, typeof(TextFrame));
            objectCreators.Add(typeof(TextOnPath).Name, typeof(TextOnPath));
            objectCreators.Add(typeof(Button).Name, typeof(Button));
            objectCreators.Add(typeof(ButtonState).Name, typeof(ButtonState));
            objectCreators.Add(typeof(ButtonHyperlink).Name, typeof(ButtonHyperlink));
        }

        internal static IComplexObject CreateComplexObject(WriterPart part)
        {
            string tag = Common.StringHelper.TagName(part.TagContent);

            if (objectCreators.ContainsKey(tag))
            {
                // Passing true lets Activator use a non-public parameterless constructor.
                ComplexObject complexObject = System.Activator.CreateInstance(objectCreators[tag], true) as ComplexObject;

                complexObject.Header = Common.Helper.GetHeader(part);
                // STof is read from the header assigned just above, so these two steps must stay
                // in this order.
                complexObject.STof = StringHelper.AttributeValue(complexObject.Header, "STof", true);
                complexObject.CopyMetaDataFrom(part);

                return complexObject;
            }

            // Any tag with no entry in the table, such as a new object kind, ends here.
            throw new System.InvalidOperationException(
                string.Format(CultureInfo.InvariantCulture, "Creator for object '{0}' is not implemented. Fix it ASAP!!!", tag));
        }
    }
}
