// Stand-in for Infragistics' PropChangeInfo (Infragistics.Win): which property of which object changed,
// with the change it came from when it was passed up from a sub-object.
namespace Infragistics.Win
{
	public class PropChangeInfo
	{
		public PropChangeInfo(object source, object propId, PropChangeInfo trigger)
		{
			Source = source;
			PropId = propId;
			Trigger = trigger;
		}

		public object Source { get; }

		public object PropId { get; }

		public PropChangeInfo Trigger { get; }

		/// <summary>This change or the first change down its trigger chain with the property id; null if none.</summary>
		public PropChangeInfo FindPropId(object propId)
		{
			for (var info = this; info != null; info = info.Trigger)
			{
				if (Equals(info.PropId, propId))
					return info;
			}
			return null;
		}
	}
}
