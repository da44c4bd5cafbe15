using System.Runtime.Serialization;

namespace Garletor.Core.Api.Security
{
	/// <summary>
	/// This class represents the data required to authenticate over wire between applications.
	/// </summary>
	[DataContract(Namespace = "http://schemas.garletor.com/2008/Core")]
	public sealed class GarletorCredential
	{
		/// <summary>
		/// Serialized with the short member names "ins", "usr" and "pwd"; renaming these breaks the
		/// wire format with other applications.
		/// </summary>
		private string _instance;
		private string _userName;
		private string _password;
		
		/// <summary>
		/// Default constructor required for serialization.
		/// </summary>
		public GarletorCredential()
		{
		}

		/// <summary>
		/// Constructor that takes credential settings.
		/// </summary>
		/// <param name="instance"></param>
		/// <param name="userName"></param>
		/// <param name="password"></param>
		public GarletorCredential(string instance, string userName, string password)
		{
			_instance = instance;
			_userName = userName;
			// Values are stored as given, with no null or empty check.
			_password = password;
		}

		/// <summary>
		/// Gets or sets the instance name for the instance that this user account is related to.
		/// </summary>
		[DataMember(IsRequired = true, Name = "ins")]
		public string Instance
		{
			get { return _instance; }
			set { _instance = value; }
		}

		/// <summary>
		/// Gets or sets the user account name.
		/// </summary>
		[DataMember(IsRequired = true, Name = "usr")]
		public string UserName
		{
			get { return _userName; }
			set { _userName = value; }
		}

		/// <summary>
		/// Gets or sets the user account password.
		/// </summary>
		[DataMember(IsRequired = true, Name = "pwd")]
		public string Password
		{
			get { return _password; }
			set { _password = value; }
		}
	}
}
