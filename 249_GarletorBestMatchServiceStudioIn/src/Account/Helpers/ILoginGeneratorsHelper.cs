/*
 * Declares helpers that hash text with SHA-256, make random base64url data, and encode bytes as
 * base64url without padding.
 */
namespace Garletor.BestMatchServiceStudioIntegration.Common.Account.Helpers
{
    public interface ILoginGeneratorsHelper
    {
        string Base64urlencodeNoPadding(byte[] buffer);
        string RandomDataBase64url(uint length);
        byte[] Sha256(string inputStirng);
    }
}
