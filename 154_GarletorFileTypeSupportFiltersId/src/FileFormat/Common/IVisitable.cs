using Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Common
{
    /// <summary>
    /// An object of the document model that a visitor walks: it calls the visitor's method for its own kind.
    /// </summary>
    public interface IVisitable
    {
        void Accept(IVisitor visitor);
    }
}
