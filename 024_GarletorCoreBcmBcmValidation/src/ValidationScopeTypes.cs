/*
 * Names the kinds of scope a validation run can cover.
 */
using Garletor.Core.Bcm.BcmModel;
namespace Garletor.Core.Bcm.BcmValidation
{
    internal enum ValidationScopeTypes
    {
        Current,

        All,

        AllExcluding,

        CurrentIncluding,

        AllSpecific
    }
}
