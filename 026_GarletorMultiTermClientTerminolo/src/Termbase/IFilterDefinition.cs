namespace Garletor.MultiTerm.Client.TerminologyProvider.Termbase
{
    /// <summary>
    /// Reference equality on instances of this interface decides whether a term's cached filter
    /// result is reused. Implementations passed to term filtering must be
    /// MultiTermFilterDefinition.
    /// </summary>
    public interface IFilterDefinition
    {
        /// <summary>
        /// Gets the ID of the object.
        /// </summary>
        /// <value>The ID.</value>
        int ID { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is system object.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is system object; otherwise, <c>false</c>.
        /// </value>
        bool IsSystemObject { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is read only.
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
        /// Gets a value indicating whether this instance is active.
        /// </summary>
        bool Active {  get; set; }
    }
}
