namespace Garletor.Terminology.TerminologyProvider.Core
{
    /// <summary>
    /// Represents a terminology provider Windows forms interface with support for creating providers.
    /// </summary>
    public interface ITerminologyProviderWinFormsUIWithCreate : ITerminologyProviderWinFormsUI
    {
        #region Methods

        /// <summary>
        /// Creates a terminology provider.
        /// </summary>
        /// <returns>The created terminology provider or null.</returns>
        ITerminologyProvider Create();

        #endregion
    }
}
