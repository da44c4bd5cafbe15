/*
 * Supplies the MultiTerm wrapper, or null when its COM object cannot start.
 */
using Garletor.MultiTerm.Tools.GlossaryPlugin.ProjectTermbase;

namespace Garletor.MultiTerm.Tools.GlossaryPlugin.MultiTerm
{
    class MultiTermFactory
    {
        public static IMultiTerm GetMultiTerm()
        {
            return Mt2022.Create();
        }
    }
}
