using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Enterprise2.MultiTerm.Client.IdentityModel;
using Garletor.MultiTerm.Client.Connectors;
using Garletor.MultiTerm.Core.XmlProcessor;
using Garletor.MultiTerm.Desktop.Platform.ServerConnectionPlugin;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.TMO.Interop;

namespace Garletor.MultiTerm.Studio.Administrator.Nodes
{
	/// <summary>
	/// A terminology server in the administrator tree. Connect signs in with the credentials the server connection
	/// service keeps (asking the user when it has none); while signed in the node lists the server's termbases.
	/// </summary>
	public class ServerNode : BaseNode
	{
		private ITerminologyConnector _Connector;
		private ServerPrivilege _Privilege = ServerPrivilege.LoggedOut;
		private UserCredentials _Credentials;

		public ServerNode(Uri server) : base(null)
		{
			Server = server;
		}

		/// <summary>The server's address.</summary>
		public Uri Server { get; }

		public override string DisplayName
		{
			get { return Server.Host + (Server.IsDefaultPort ? "" : ":" + Server.Port); }
		}

		/// <summary>The connector signed in to the server; null while not signed in.</summary>
		public ITerminologyConnector Connector
		{
			get { return _Connector; }
		}

		/// <summary>The signed-in user's kind of user: administrator, user, or not authorised.</summary>
		public MtUserType UserType
		{
			get
			{
				switch (_Privilege)
				{
					case ServerPrivilege.AdminUser: return MtUserType.mtUSAdmin;
					case ServerPrivilege.NormalUser: return MtUserType.mtUser;
					default: return MtUserType.mtNotAuthorized;
				}
			}
		}

		/// <summary>The version of the server signed in to.</summary>
		public EServerVersion ServerVersion
		{
			get { return _Connector.Server.GetServerVersion(); }
		}

		/// <summary>The credentials signed in with; null while not signed in.</summary>
		internal UserCredentials Credentials
		{
			get { return _Connector == null ? null : _Credentials; }
		}

		/// <summary>The server's usage report is for its administrators only.</summary>
		public bool DisableGenerateReport
		{
			get { return UserType != MtUserType.mtUSAdmin; }
		}

		/// <summary>
		/// Whether the signed-in user may copy the server's termbases and catalog objects (an administrator).
		/// </summary>
		public bool CanCopy
		{
			get { return UserType == MtUserType.mtUSAdmin; }
		}

		public bool IsConnected()
		{
			return _Connector != null && _Privilege > ServerPrivilege.Unauthorized;
		}

		/// <summary>
		/// Signs in to the server. False when the user gives no credentials or the server can't be reached or refuses
		/// them; the reason is shown to the user.
		/// </summary>
		public bool Connect()
		{
			if (IsConnected()) return true;
			UserCredentials credentials = null;
			try
			{
				var serverConnectionService = GlobalServices.Context.GetService<IServerConnectionService>();
				credentials = serverConnectionService.GetUserCredentials(Server, true);
				if (credentials == null) return false;
				var connector = new TerminologyConnector();
				_Privilege = connector.Server.LogIn(Server.AbsoluteUri, credentials, false, PersistOption.NONE);
				_Connector = connector;
				_Credentials = credentials;
				return IsConnected();
			}
			catch (Exception exception)
			{
				Disconnect();
				ServerLogin.ShowConnectionException(exception, Server, credentials?.UserName);
				return false;
			}
		}

		/// <summary>Signs out and lets the connector go; a node that is not signed in is left as it is.</summary>
		public void Disconnect()
		{
			ITerminologyConnector connector = _Connector;
			_Connector = null;
			ServerPrivilege privilege = _Privilege;
			_Privilege = ServerPrivilege.LoggedOut;
			if (connector == null) return;
			try
			{
				if (privilege > ServerPrivilege.LoggedOut) connector.Server.LogOut();
			}
			finally
			{
				connector.Dispose();
			}
		}

		/// <summary>The server's termbases, by name; none while not signed in.</summary>
		public override IEnumerable<BaseNode> GetChildren()
		{
			if (!IsConnected()) return new BaseNode[0];
			return TermbaseXmlProcessor.GetTermbaseEntities(_Connector.Server.GetTermbases())
				.OrderBy(termbase => termbase.Name)
				.Select(termbase => (BaseNode)new TermbaseNode(new TermbaseData(this, termbase.Name, termbase.PhysicalName, termbase.Description), termbase.Started))
				.ToList();
		}

		public override void NotifyHandler(INodeHandler handler)
		{
			handler.HandleNode(this);
		}
	}
}
