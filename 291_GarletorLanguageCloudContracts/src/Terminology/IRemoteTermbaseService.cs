using Garletor.LanguageCloud.Contracts.Terminology.To;

namespace Garletor.LanguageCloud.Contracts.Terminology;

/// <summary>
/// Proxy for calls to the remote termbase services.
/// </summary>
public interface IRemoteTermbaseService
{
    /// <summary>
    /// creates termbase
    /// </summary>
    /// <param name="request">The request.</param>
    /// <returns></returns>
    ViewTermbaseResponse CreateTermbase(CreateTermbaseRequest request);

    /// <summary>
    /// Finds the termbase.
    /// </summary>
    /// <param name="termbaseId">The termbase identifier.</param>
    /// <returns></returns>
    ViewTermbaseResponse FindTermbase(string termbaseId);

    /// <summary>
    /// Finds the termbases.
    /// </summary>
    /// <returns></returns>
    ViewTermbasesResponse FindTermbases();

    /// <summary>
    /// Deletes the termbase.
    /// </summary>
    /// <param name="termbaseId">The termbase identifier.</param>
    /// <returns></returns>
    DeleteTermbaseGenericResponse DeleteTermbase(string termbaseId);

    /// <summary>
    /// Deletes the concepts.
    /// </summary>
    /// <param name="termbaseId">The termbase identifier.</param>
    /// <returns></returns>
    ViewTermbaseResponse DeleteConcepts(string termbaseId);

    /// <summary>
    /// Imports the terminology.
    /// </summary>
    /// <param name="termbaseId">The termbase identifier.</param>
    /// <param name="request">The request.</param>
    /// <returns></returns>
    ViewImportResponse ImportTerminology(string termbaseId, ImportTerminologyRequest request);

    /// <summary>
    /// Gets the import status.
    /// </summary>
    /// <param name="termbaseId">The termbase identifier.</param>
    /// <param name="importId">The import identifier.</param>
    /// <returns></returns>
    ViewImportResponse GetImportStatus(string termbaseId, string importId);

    /// <summary>
    /// Finds the imports.
    /// </summary>
    /// <param name="termbaseId">The termbase identifier.</param>
    /// <returns></returns>
    ViewImportsResponse FindImports(string termbaseId);
}
