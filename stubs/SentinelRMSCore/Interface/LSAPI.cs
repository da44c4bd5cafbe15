// Stand-in for SentinelRMSCore.Interface.LSAPI, the Sentinel RMS licensing client's calls. Only the status message
// lookup is here; no licence server is ever reached.
using System.Text;

namespace SentinelRMSCore.Interface
{
	public static class LSAPI
	{
		/// <summary>
		/// The status code 0xC8001009 for a buffer of size 0.
		/// </summary>
		private const uint BufferSizeZero = 0xC8001009;

		/// <summary>
		/// Writes the message of the status code into the buffer (cut to its size) and returns 0.
		/// </summary>
		public static uint LSGetMessage(int handle, int value, StringBuilder buffer, uint bufferSize)
		{
			if (bufferSize == 0)
			{
				return BufferSizeZero;
			}
			var message = value == 0
				? "The licensing operation succeeded."
				: "No license server was found and no license is available (status " + value + ").";
			buffer.Clear();
			buffer.Append(message.Length < bufferSize ? message : message.Substring(0, (int)bufferSize - 1));
			return 0;
		}
	}
}
