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
    }
}
