using Garletor.Desktop.IntegrationApi.Extensions.Internal;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.Desktop.Platform.Implementation.CommandBars.Extensions
{
	/// <summary>
	/// A location computed at run time, such as the place of a plug-in ribbon group's item
	/// under the group's own path.
	/// </summary>
	public class DynamicLocation : AbstractLocation
	{
        public DynamicLocation()
        {
        }

        public DynamicLocation(string path, ILocation location)
		{
			Path = path;
			InsertBefore = location.InsertBefore;
			InsertAfter = location.InsertAfter;
			TargetAttributeType = location.TargetAttributeType;
			ZIndex = location.ZIndex;
			IsSeparator = location.IsSeparator;
		}

		/// <summary>
		/// A copy of <paramref name="location"/> at <paramref name="path"/>.
		/// </summary>
		public static DynamicLocation CreateFrom(ILocation location, string path)
		{
			return new DynamicLocation(path, location);
		}
	}
}
