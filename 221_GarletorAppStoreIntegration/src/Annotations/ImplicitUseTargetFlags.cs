/*
 * Bit flags where Default equals Itself (1) and WithMembers is Itself | Members, value 3.
 */
using System;

namespace Garletor.AppStoreIntegration.Annotations
{
    [Flags]
    public enum ImplicitUseTargetFlags
    {
        Default = Itself,
        Itself = 1,
        Members = 2,
        WithMembers = Itself | Members
    }
}
