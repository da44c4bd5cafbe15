// Stand-in for SentinelRMSCore.Interface.LSAPI, the Sentinel RMS licensing client's calls that 102 makes: licence
// requests and releases, the license server's feature list, online activation and deactivation, and the status
// messages. This client reaches no license server and no activation server and decodes no licence, so every request,
// listing, activation and deactivation answers with a refusing status; the status codes are this stand-in's own.
using System.Collections.Generic;
using System.Text;

namespace SentinelRMSCore.Interface
{
	public static class LSAPI
	{
		/// <summary>
		/// The status code 0xC8001009 for a buffer of size 0.
		/// </summary>
		private const uint BufferSizeZero = 0xC8001009;

		private const uint BadHandle = 0xC8001001;
		private const uint NoLicenseAvailable = 0xC8001005;
		private const uint NoServerResponse = 0xC8001007;
		private const uint NoActivationServerResponse = 0xC800100B;

		private static readonly Dictionary<uint, string> Messages = new Dictionary<uint, string>
		{
			{ BadHandle, "The licence handle was not given by this client." },
			{ NoLicenseAvailable, "No licence for the feature was found." },
			{ NoServerResponse, "No license server responded." },
			{ NoActivationServerResponse, "No activation server responded." }
		};

		private static string _contactServer;

		/// <summary>
		/// Sets the license server that later calls ask; null or empty asks the local licences instead.
		/// </summary>
		public static uint VLSsetContactServer(string serverName)
		{
			_contactServer = serverName;
			return 0;
		}

		/// <summary>
		/// Requests units of a feature's licence from the contact server or the local licences; on success the handle
		/// identifies the units taken.
		/// </summary>
		public static uint LSRequest(string licenseSystem, string publisherName, string featureName, string version,
			ref uint unitsRequired, string logComment, ref int lsHandle)
		{
			lsHandle = 0;
			return string.IsNullOrEmpty(_contactServer) ? NoLicenseAvailable : NoServerResponse;
		}

		/// <summary>
		/// Gives back the units a request took.
		/// </summary>
		public static uint LSRelease(int lsHandle, uint unitsConsumed, string logComment)
		{
			return BadHandle;
		}

		/// <summary>
		/// The feature at the index in the contact server's list; a nonzero status past its end or without a server.
		/// </summary>
		public static uint VLSgetFeatureInfo(string featureName, string version, int index, string unused, ref VLSfeatureInfo featureInfo)
		{
			return NoServerResponse;
		}

		/// <summary>
		/// Activates the code for the quantity with the activation server; on success the response holds the server's
		/// answer as XML.
		/// </summary>
		public static uint VLSactivateLicense(string activationCode, int quantity, out string activationResponse)
		{
			activationResponse = null;
			return NoActivationServerResponse;
		}

		/// <summary>
		/// Deactivates the activation of the product key with the activation server.
		/// </summary>
		public static uint VLSdeactivateLicense(string productKey, string activationId)
		{
			return NoActivationServerResponse;
		}

		/// <summary>
		/// Writes the message of the status code, with the code, into the buffer (cut to its size) and returns 0.
		/// </summary>
		public static uint LSGetMessage(int handle, int value, StringBuilder buffer, uint bufferSize)
		{
			if (bufferSize == 0)
			{
				return BufferSizeZero;
			}
			string text;
			var message = value == 0
				? "The licensing operation succeeded."
				: (Messages.TryGetValue((uint)value, out text) ? text : "The licensing operation failed.") + string.Format(" (status 0x{0:X8})", (uint)value);
			buffer.Clear();
			buffer.Append(message.Length < bufferSize ? message : message.Substring(0, (int)bufferSize - 1));
			return 0;
		}
	}
}
