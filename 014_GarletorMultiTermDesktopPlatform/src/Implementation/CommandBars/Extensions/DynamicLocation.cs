/*
 * A location whose insert-before, insert-after, path and target attribute type are stored values
 * rather than fixed by a subclass. LocationsFactory uses it to build locations at run time, either
 * empty or copied from another location with a new path.
 */
namespace Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars.Extensions
{
	using System;
	using Garletor.Desktop.IntegrationApi.Extensions.Internal;

	internal class DynamicLocation : AbstractLocation
	{
		private string _insertAfter = string.Empty;
		private string _insertBefore = string.Empty;
		private string _path = string.Empty;
		private Type _targetExtesionAttributeType;

		public DynamicLocation()
		{
		}

		/// <summary>
		/// Copies the neighbour hints and target attribute type but replaces the path. ZIndex and
		/// IsSeparator are not copied, so callers set them afterwards.
		/// </summary>
		public static DynamicLocation CreateFrom(AbstractLocation location, string newPath)
		{
			return new DynamicLocation
			{
				_insertAfter = location.InsertAfter,
				_insertBefore = location.InsertBefore,
				_targetExtesionAttributeType = location.TargetAttributeType,
				_path = newPath
			};
		}

		public override string InsertBefore { get { return _insertBefore; } }

		public override string InsertAfter { get { return _insertAfter; } }

		public override string Path { get { return _path; } }

		public override Type TargetAttributeType { get { return _targetExtesionAttributeType; } }
	}
}
