/*
 * Bit flags whose Default combines Access, Assign and InstantiatedWithFixedConstructorSignature, 1
 * | 2 | 4 = 7, leaving out bit 8.
 */
using System;

namespace Garletor.AppStoreIntegration.Annotations
{
    [Flags]
    public enum ImplicitUseKindFlags
    {
        Default = Access | Assign | InstantiatedWithFixedConstructorSignature,
        Access = 1,
        Assign = 2,
        InstantiatedWithFixedConstructorSignature = 4,
        InstantiatedNoFixedConstructorSignature = 8
    }
}
