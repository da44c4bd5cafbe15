/*
 * Three signature line fields: the signer's name, title and email.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Constants
{
    public enum SignatureLinePropertyType
    {
        Name,
        Title,
        Email
    }
}
