// Stand-in for SentinelRMSCore.Interface.VLSfeatureInfo: what the Sentinel RMS client tells of a feature on the
// license server (only the field 102 reads).
namespace SentinelRMSCore.Interface
{
	public class VLSfeatureInfo
	{
		public string feature_name;
	}
}
