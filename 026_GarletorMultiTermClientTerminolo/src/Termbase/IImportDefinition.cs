namespace Garletor.MultiTerm.Client.TerminologyProvider.Termbase
{
    /// <summary>
    /// Defines a Import object on a termbase.
    /// </summary>
    public interface IImportDefinition
    {
        /// <summary>
        /// Gets a value indicating whether this instance is system object.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is system object; otherwise, <c>false</c>.
        /// </value>
        bool IsSytemObject { get; }

        /// <summary>
        /// Gets a value indicating whether the object is read only.
        /// </summary>
        /// <value><c>true</c> if this instance is read only; otherwise, <c>false</c>.</value>
        bool ReadOnly { get; }

        /// <summary>
        /// Gets the configuration content of the object.
        /// </summary>
        /// <value>The content.</value>
        string Content { get; }

        /// <summary>
        /// Gets the description of the object.
        /// </summary>
        /// <value>The description.</value>
        string Description { get; }

        /// <summary>
        /// Gets the name of the object.
        /// </summary>
        /// <value>The name.</value>
        string Name { get; }

        /// <summary>
        /// Gets the owner of the object.
        /// </summary>
        /// <value>The owner.</value>
        string Owner { get; }

        /// <summary>
        /// Gets a value indicating whether the object is Usable and so can be selected by the user.
        /// </summary>
        ObjectUsability Usability { get; }
    }
}
