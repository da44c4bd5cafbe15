using System;

namespace Garletor.FileTypeSupport.Framework.BilingualApi
{
    /// <summary>
    /// Who made a revision or gave feedback, and when.
    /// </summary>
    public interface IRevisionProperties : ICloneable, NativeApi.IMetaDataContainer
    {
        RevisionType RevisionType { get; set; }

        string Author { get; set; }

        DateTime? Date { get; set; }
    }
}
