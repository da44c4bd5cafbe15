/*
 * Gives derived contracts IExtensibleDataObject support, so members this contract does not know
 * survive a read-then-write round trip.
 */
using System.Runtime.Serialization;

namespace Garletor.StudioServer.ProjectServer.Contracts
{
	[DataContract(IsReference = true)]
	public class ExtensibleDataObjectBase : IExtensibleDataObject
	{
		private ExtensionDataObject extensionDataObject;

		public ExtensionDataObject ExtensionData
		{
			get { return extensionDataObject; }
			set { extensionDataObject = value; }
		}
	}
}
