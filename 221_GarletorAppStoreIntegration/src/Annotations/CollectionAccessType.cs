/*
 * Bit flags; UpdatedContent (6) is ModifyExistingContent (2) plus an unnamed bit 4, so it does not
 * include Read.
 */
using System;

namespace Garletor.AppStoreIntegration.Annotations
{
    [Flags]
    public enum CollectionAccessType
    {
        None = 0,
        Read = 1,
        ModifyExistingContent = 2,
        UpdatedContent = 6
    }
}
