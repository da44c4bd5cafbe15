namespace Garletor.DesktopEditor.EditorApi.Extensions
{
    public static class EditorApiExtensions
    {
        /// <summary>
        /// Find the nearest ancestor of the node that is of the requested type.
        /// </summary>
        /// <typeparam name="T">The type of ancestor to look for</typeparam>
        /// <param name="node">The node to start from</param>
        /// <returns>The nearest matching ancestor, or null if there is none</returns>
        public static T ParentFirstOrDefault<T>(this IAbstractNode node) where T : class
        {
            if (node == null)
            {
                return default(T);
            }

            IAbstractContainerNode parent = node.Parent;
            while (parent != null && !(parent is T))
            {
                parent = parent.Parent;
            }
            return parent as T;
        }

        /// <summary>
        /// Shows the rows of the edit control for which <paramref name="isShown"/> holds and hides the others.
        /// </summary>
        public static void SetRowsVisibility(this IFrameworkEditControl editControl, System.Func<IRowInfo, bool> isShown)
        {
            if (editControl == null)
            {
                return;
            }

            var shown = new System.Collections.Generic.List<int>();
            var hidden = new System.Collections.Generic.List<int>();
            var rows = editControl.Rows;
            for (var i = 0; i < rows.Count; i++)
            {
                (isShown(rows[i]) ? shown : hidden).Add(i);
            }

            editControl.ShowRows(shown);
            editControl.HideRows(hidden);
        }
    }
}
