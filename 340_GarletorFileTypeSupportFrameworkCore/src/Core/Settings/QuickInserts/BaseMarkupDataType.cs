using System;

namespace Garletor.FileTypeSupport.Framework.Core.Settings.QuickInserts
{
    /// <summary>
    /// The markup a quick insert inserts.
    /// </summary>
    [Serializable]
    public abstract class BaseMarkupDataType
    {
    }
}
