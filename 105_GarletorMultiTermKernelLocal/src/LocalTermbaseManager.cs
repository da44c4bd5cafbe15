/*
 * Manages local termbases using AbstractTermbaseManager's behavior alone; the constructor adds
 * nothing.
 */
using Garletor.MultiTerm.Kernel.Core;

namespace Garletor.MultiTerm.Kernel.Local
{
    public class LocalTermbaseManager : AbstractTermbaseManager
    {
        public LocalTermbaseManager()
        {
        }
    }
}
