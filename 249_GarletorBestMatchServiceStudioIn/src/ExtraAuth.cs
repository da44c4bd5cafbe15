/*
 * Lists the extra authentication kinds None, Mfa and Idp, numbered zero to two.
 */
namespace Garletor.BestMatchServiceStudioIntegration.Common
{
    public enum ExtraAuth
    {
        None,

        Mfa,

        Idp,
    }
}
