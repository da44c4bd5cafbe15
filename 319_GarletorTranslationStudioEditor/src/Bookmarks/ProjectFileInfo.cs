/*
 * Describes a project file by Guid and name; equality and hash code use only the Id, so two
 * instances with the same Id but different names count as equal.
 */
using System;

namespace Garletor.TranslationStudio.Editor.Bookmarks
{
    public class ProjectFileInfo
    {
        public Guid Id { get; set; }

        public string Name { get; set; }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            return this.Id.GetHashCode();
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            var other = obj as ProjectFileInfo;
            if (null == other) 
            {
                return false; 
            }

            return this.Id.Equals(other.Id);
        }
    }
}
