/*
 * A command bar separator whose Create and Dispose do nothing, so it adds no native tool and holds
 * nothing to release.
 */
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars;

namespace Garletor.MultiTerm.Desktop.Platform.WinForms
{
    internal class IgCommandBarSeparator : AbstractCommandBarItem, ICommandBarSeparator
    {
        public IgCommandBarSeparator(string id)
            : base(id)
        {
        }

        public override void Create(INativeCommandBarItemCollection nativeCommandBarItemCollection, int index)
        {
        }

        public override void Dispose()
        {
        }
    }
}
