#region Using directives

using Garletor.FileTypeSupport.Framework.Formatting;

#endregion

namespace Garletor.FileTypeSupport.Filters.Icml.Datacontainers
{
    /// <summary>
    /// Represents a paragraph or character style
    /// </summary>
    public class Style
    {
        /// <summary>
        /// A name is always given; Parent and Formatting stay null until they are assigned.
        /// </summary>
        public Style(string name)
        {
            Name = name;
        }

        /// <summary>
        /// More direct then usual property used in parent chain - style can have no parent, but always has a name.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Used to refere to other style. Having normal value this propertiy directly influence contributing serializers
        /// allowing the replaying of inheritance hierarchy physically.
        /// </summary>
        public string Parent { get; set; }

        /// <summary>
        /// Direct style formatting. Null for surrogate styles defined with class - in this case use the StyleFormattingsMap
        /// class to get the formatting, else formatting is defined always.
        /// </summary>
        public IFormattingGroup Formatting { get; set; }
    }
}
