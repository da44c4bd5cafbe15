/*
 * Enumerations for annotation attributes: a condition kind for assertions and three [Flags] sets
 * whose composite members are bitwise unions of their single bits.
 */
namespace Garletor.AppStoreIntegration.Annotations
{
    public enum AssertionConditionType
    {
        IS_TRUE = 0,
        IS_FALSE = 1,
        IS_NULL = 2,
        IS_NOT_NULL = 3,
    }

    [System.Flags]
    public enum CollectionAccessType
    {
        None = 0,
        Read = 1,
        ModifyExistingContent = 2,
        /// <summary>
        /// 6 is ModifyExistingContent (2) plus bit 4, so a check for ModifyExistingContent also
        /// matches UpdatedContent.
        /// </summary>
        UpdatedContent = 6,
    }

    [System.Flags]
    public enum ImplicitUseKindFlags
    {
        /// <summary>
        /// 7 is Access | Assign | InstantiatedWithFixedConstructorSignature (1 + 2 + 4).
        /// </summary>
        Default = 7,
        Access = 1,
        Assign = 2,
        InstantiatedWithFixedConstructorSignature = 4,
        InstantiatedNoFixedConstructorSignature = 8,
    }

    [System.Flags]
    public enum ImplicitUseTargetFlags
    {
        Default = 1,
        Itself = 1,
        Members = 2,
        /// <summary>
        /// 3 is Itself | Members (1 + 2).
        /// </summary>
        WithMembers = 3,
    }
}
