/*
 * Signature line text fields: the signer's name, title and email address.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Constants
{
    public enum SignatureLinePropertyType
    {
        Name,
        Title,
        Email
    }
}
