/*
 * Wraps an AbstractRibbonGroup so it can be registered as a plugin ribbon group placed on the
 * AddinsRibbonTab path.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.CommandBars.Extensions;

namespace Garletor.Desktop.IntegrationApi.Internal.Adaptors
{
	[RibbonGroupLocation(Path = "AddinsRibbonTab")]
	internal class InternalRibbonAdaptor : IPluginRibbonGroup
	{
		public InternalRibbonAdaptor(AbstractRibbonGroup ribbonGroup)
		{
			PublicRibbonGroup = ribbonGroup;
		}

		/// <summary>
		/// Holds the group given to the constructor and is readable only inside this class.
		/// </summary>
		private AbstractRibbonGroup PublicRibbonGroup { get; set; }

		public void FillRibbonGroup(IRibbonGroup group)
		{
		}
	}
}
