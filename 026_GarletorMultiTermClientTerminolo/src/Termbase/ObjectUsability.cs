namespace Garletor.MultiTerm.Client.TerminologyProvider.Termbase
{
    /// <summary>
    /// Defines the ability to use an object.
    /// </summary>
    public enum ObjectUsability
    {
        /// <summary>
        /// Object is unusable. ie it is defective.
        /// </summary>
        Unusable = -1,

        /// <summary>
        /// Object is usable but objects cannot be deleted or edited.
        /// </summary>
        Editable = 0,

        /// <summary>
        /// Object is usable and objects can be deleted or edited.
        /// </summary>
        Usable = 1
    }
}
