namespace Garletor.TmService.Sdk.Model
{
    /// <summary>
    /// Describes how to assign or manipulate a property on a resource.
    /// </summary>
    public enum RestMode
    {
        /// <summary>
        /// Assigns the supplied value to the property.
        /// </summary>
        Assign,

        /// <summary>
        /// Adds to the existing property value.
        /// </summary>
        Add,

        /// <summary>
        /// Subtracts from the existing property value.
        /// </summary>
        Substract
    }
}
