/*
 * Holds one style's ID, name, formatting group and base style reference. All values come from the
 * constructor, and only BaseStyle has a public setter to change it later.
 */
#region Using Directives


using Garletor.FileTypeSupport.Framework.Formatting;

#endregion

namespace Garletor.FileTypeSupport.Filters.Inx.Entities
{
    internal class StyleContainer
    {
        public StyleContainer(string id, string name, IFormattingGroup formatting, string baseStyle)
        {
            this.ID = id;
            this.Name = name;
            this.Formatting = formatting;
            this.BaseStyle = baseStyle;
        }

        public string ID
        {
            get;
            private set;
        }

        public string Name
        {
            get;
            private set;
        }

        public IFormattingGroup Formatting
        {
            get;
            private set;
        }

        public string BaseStyle
        {
            get;
            // Unlike the other properties this one is writable, so the base style can be
            // reassigned after the container is built.
            set;
        }
    }
}
