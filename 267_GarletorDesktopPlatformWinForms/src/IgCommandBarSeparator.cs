/*
 * Represents a separator in the command bar model. It passes its id to the base class, and its
 * Create and Dispose overrides are empty, so it never adds or releases a native tool.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Implementation.CommandBars;

namespace Garletor.Desktop.Platform.WinForms
{
    internal class IgCommandBarSeparator : AbstractCommandBarItem, ICommandBarSeparator
    {
        #region Constructors and destructor
        public IgCommandBarSeparator(string id) : base(id)
        {
        }
        #endregion

        #region Overriden public methods
        public override void Create(INativeCommandBarItemCollection nativeCommandBarItemCollection, int index)
        {
        }

        public override void Dispose()
        {
        }
        #endregion
    }
}
