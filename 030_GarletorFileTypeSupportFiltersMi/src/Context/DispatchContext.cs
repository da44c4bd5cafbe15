/*
 * Holds one flag, false at construction, that callers set to mark an entity handled and clear to
 * reset.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context
{
    internal class DispatchContext
    {
        public bool IsEntityHandled { get; private set; }

        public virtual void SetEntityHandled()
        {
            IsEntityHandled = true;
        }

        public virtual void InvalidateEntityHandled()
        {
            IsEntityHandled = false;
        }
    }
}
