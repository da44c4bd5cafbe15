using System.Net;

namespace Garletor.LanguagePlatform.MTConnectors.WelleTix
{
	/// <summary>
	/// A request to the service's REST interface: its path under the service address, its HTTP
	/// method and what it sends besides its path.
	/// </summary>
	abstract class LWRequest
	{
		public virtual string RequestType
		{
			get { return "GET"; }
		}

		public abstract string GetPath();

		/// <summary>
		/// Adds what the request sends besides its path (a form, a file); a plain request sends
		/// nothing more.
		/// </summary>
		protected virtual void ExtendRequest(HttpWebRequest request)
		{
		}
	}
}
