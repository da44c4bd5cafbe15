/*
 * Lets an implementer receive and expose a term verifier settings context through one read-write
 * property.
 */
namespace Garletor.Verification.Api
{
    [System.Obsolete("This API is deprecated and will be removed in a future version.")]
    public interface ITermVerifierSettingsContextAware
    {
        ITermVerifierSettingsContext TermVerifierSettingsContext { get; set;}
    }
}
