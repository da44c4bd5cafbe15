/*
 * Represents a note in the object tree, identified by an id that defaults to -1 and appears in its
 * tag text and context description. Paragraphs whose parent is a note get no paragraph context,
 * because SkipParagraphContext is true.
 */
using System;

using Garletor.FileTypeSupport.Filters.Inx.Writer;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Inx.Objects
{
    public class Note : ComplexObject
    {
        private int noteId;
        private IContextInfo contextInfo;

        internal Note()
            : this(-1)
        {
        }

        internal Note(int noteId = -1)
        {
            this.noteId = noteId;
        }

        public override string TagContent
        {
            get
            {
                return String.Format(System.Globalization.CultureInfo.InvariantCulture, "<note id=\"{0}\">", noteId);
            }
        }

        public override string DisplayText
        {
            get
            {
                return "note";
            }
        }

        public override bool SkipParagraphContext
        {
            get
            {
                return true;
            }
        }

        public override IContextInfo GetContextInfo(IPropertiesFactory propertiesFactory)
        {
            // The context is created once and cached, so later calls return the same instance
            // whatever factory is passed.
            if (contextInfo == null)
            {
                contextInfo = propertiesFactory.CreateContextInfo("garletor:note");
                contextInfo.Description = String.Format(System.Globalization.CultureInfo.InvariantCulture, "Content of the note {0}", noteId);
            }

            return contextInfo;
        }

        public override void Output(IInxWriter writer)
        {
            // When writer.IsAidProcessed(STof) is false, nothing is written for the note.
            if (writer.IsAidProcessed(STof))
            {
                base.Output(writer);
            }
        }
    }
}
