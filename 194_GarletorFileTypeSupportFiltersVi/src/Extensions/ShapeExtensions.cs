using Aspose.Diagram;

namespace Garletor.FileTypeSupport.Filters.Visio.Extensions
{
    /// <summary>
    /// Looks up a shape's own rows by their index, and tells whether its text is hidden or locked against editing.
    /// </summary>
    internal static class ShapeExtensions
    {
        /// <summary>
        /// The shape's field of the index, or null.
        /// </summary>
        public static Field GetFieldFromFieldsCollection(this Shape shape, int fieldIndex)
        {
            foreach (Field field in shape.Fields)
            {
                if (field.IX == fieldIndex)
                {
                    return field;
                }
            }

            return null;
        }

        /// <summary>
        /// The shape's row of tab stops of the index, or null.
        /// </summary>
        public static TabCollection GetTabPropertiesFromTabsCollection(this Shape shape, int tabCollectionIndex)
        {
            foreach (TabCollection tabCollection in shape.TabsCollection)
            {
                if (tabCollection.IX == tabCollectionIndex)
                {
                    return tabCollection;
                }
            }

            return null;
        }

        /// <summary>
        /// A shape hides its text where its own HideText cell says so, or else the one of its master's shape.
        /// </summary>
        public static bool IsHidden(this Shape shape)
        {
            var hideText = shape.Misc.HideText.Value;
            if (hideText == BOOL.Undefined && shape.MasterShape != null)
            {
                return shape.MasterShape.IsHidden();
            }

            return hideText == BOOL.True;
        }

        /// <summary>
        /// A shape's text is locked against editing where its own LockTextEdit cell says so, or else the one of its
        /// master's shape.
        /// </summary>
        public static bool IsLocked(this Shape shape)
        {
            var lockTextEdit = shape.Protection.LockTextEdit.Value;
            if (lockTextEdit == BOOL.Undefined && shape.MasterShape != null)
            {
                return shape.MasterShape.IsLocked();
            }

            return lockTextEdit == BOOL.True;
        }
    }
}
