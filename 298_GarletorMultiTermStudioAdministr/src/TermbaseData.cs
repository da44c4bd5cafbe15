using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Garletor.MultiTerm.Catalog.Interop;
using Garletor.MultiTerm.Client.Connectors;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Core.Common.Utilities;
using Garletor.MultiTerm.Studio.Administrator.Nodes;
using Garletor.MultiTerm.TMO.Interop;

namespace Garletor.MultiTerm.Studio.Administrator
{
	/// <summary>
	/// A termbase on a server the administrator is signed in to: its names, the server's connector, and, opened
	/// through the terminology engine when first asked for, the termbase object and its catalog.
	/// </summary>
	public class TermbaseData
	{
		private ITermbase _Termbase;
		private MTCatalog _Catalog;

		public TermbaseData(ServerNode server, string name, string physicalName, string description)
		{
			Server = server;
			Name = name;
			PhysicalName = physicalName;
			Description = description;
		}

		/// <summary>The server node the termbase is on.</summary>
		public ServerNode Server { get; }

		public string Name { get; }

		/// <summary>The termbase's database name on the server, which the server's calls take.</summary>
		public string PhysicalName { get; }

		public string Description { get; }

		/// <summary>The connector signed in to the termbase's server.</summary>
		public ITerminologyConnector Connector
		{
			get { return Server.Connector; }
		}

		/// <summary>
		/// The termbase as the engine opens it (by the server path the client gives server termbases), with the
		/// user signed in to the server.
		/// </summary>
		public ITermbase Termbase
		{
			get
			{
				if (_Termbase == null)
				{
					Application application = new Application();
					var credentials = Server.Credentials;
					application.LocalRepository.Connect(credentials?.UserName ?? string.Empty, credentials?.Password ?? string.Empty);
					string path = TermbaseUtilities.GetPathFromServerName(Server.Server.AbsoluteUri, Name);
					application.LocalRepository.Termbases.Add(path, string.Empty, string.Empty);
					_Termbase = application.LocalRepository.Termbases[path];
				}
				return _Termbase;
			}
		}

		/// <summary>The termbase's catalog (its layouts, filters, input models, import and export definitions).</summary>
		public MTCatalog Catalog
		{
			get
			{
				if (_Catalog == null)
				{
					MTCatalog catalog = new MTCatalogClass();
					catalog.InitConnection(Termbase._TermbaseConnector, Termbase._TermbaseAPIName);
					_Catalog = catalog;
				}
				return _Catalog;
			}
		}

		/// <summary>The id the server gave the signed-in user, which the catalog's queries take.</summary>
		public int UserId
		{
			get { return Connector.Server.GetConnectedUserId(); }
		}

		public ICatalogObjects GetLayouts(CatalogBaseDirectories xmlPath, long roleId)
		{
			return Owned(Catalog.GetStyleSheets(UserId), xmlPath, roleId);
		}

		public ICatalogObjects GetFilters(CatalogBaseDirectories xmlPath, long roleId)
		{
			return Owned(Catalog.GetFilters(UserId), xmlPath, roleId);
		}

		public ICatalogObjects GetInputModels(CatalogBaseDirectories xmlPath, long roleId)
		{
			return Owned(Catalog.GetInputModels(UserId), xmlPath, roleId);
		}

		public ICatalogObjects GetImportDefinitions(CatalogBaseDirectories xmlPath, long roleId)
		{
			return Owned(Catalog.GetImportDefinitions(UserId), xmlPath, roleId);
		}

		public ICatalogObjects GetExportDefinitions(CatalogBaseDirectories xmlPath, long roleId)
		{
			return Owned(Catalog.GetExportDefinitions(UserId), xmlPath, roleId);
		}

		/// <summary>The termbase's users, as the server lists them.</summary>
		public List<UserNode> GetUsers()
		{
			return ReadItems(Connector.Security.GetUsers(PhysicalName), "user")
				.Select(user => new UserNode(this, user.Name, user.Id))
				.OrderBy(user => user.Name, StringComparer.CurrentCultureIgnoreCase)
				.ToList();
		}

		/// <summary>The termbase's roles, as the server lists them.</summary>
		public List<RoleNode> GetRoles()
		{
			return ReadItems(Connector.Security.GetRoles(PhysicalName), "role")
				.Select(role => new RoleNode(this, role.Name, role.Description, role.Id))
				.OrderBy(role => role.Name, StringComparer.CurrentCultureIgnoreCase)
				.ToList();
		}

		/// <summary>A role of the termbase: its id and name.</summary>
		public class RoleData
		{
			public RoleData(int id, string name)
			{
				Id = id;
				Name = name;
			}

			public int Id { get; }

			public string Name { get; }
		}

		/// <summary>The termbase's roles.</summary>
		public IEnumerable<RoleData> GetRoleList()
		{
			return ReadItems(Connector.Security.GetRoles(PhysicalName), "role").Select(role => new RoleData(role.Id, role.Name)).ToList();
		}

		/// <summary>The roles the termbase gives the user.</summary>
		public IEnumerable<RoleData> GetRoleListForUser(string userName)
		{
			return ReadItems(Connector.Security.GetUserRoles(PhysicalName, userName), "role").Select(role => new RoleData(role.Id, role.Name)).ToList();
		}

		/// <summary>The termbase's users the role is given to.</summary>
		public List<UserNode> GetUserListForRole(string roleName)
		{
			return ReadItems(Connector.Security.GetRoleUsers(PhysicalName, roleName), "user")
				.Select(user => new UserNode(this, user.Name, user.Id))
				.ToList();
		}

		/// <summary>The roles of the server's users (which termbase roles can be given to).</summary>
		public List<GroupShareRole> GetAllGroupShareRoles()
		{
			return (Connector.Server.GetGroupShareRoles() ?? new GroupShareRole[0]).ToList();
		}

		/// <summary>The server roles the termbase role is given to.</summary>
		public List<GroupShareRole> GetGroupShareRolesForTermbaseRole(int roleId)
		{
			return (Connector.Security.GetGroupShareRoles(PhysicalName, roleId) ?? new GroupShareRole[0]).ToList();
		}

		/// <summary>
		/// The objects of the list that the folder and role own: the global folder holds the public (system-owned)
		/// objects, a role's folder those of the role with that id, a user's folder the users' own. The roles are read
		/// from the server once for the whole list, when it first holds a role's object.
		/// </summary>
		private ICatalogObjects Owned(ICatalogObjects all, CatalogBaseDirectories xmlPath, long roleId)
		{
			switch (xmlPath)
			{
				case CatalogBaseDirectories.ecbdGlobalFolder:
					return new OwnedCatalogObjects(all, item => item.OwnerType == EnumOwnerType.eotPublic);
				case CatalogBaseDirectories.ecbdRoleFolder:
					List<string> roleNames = null;
					return new OwnedCatalogObjects(all, item => item.OwnerType == EnumOwnerType.enRole
						&& (roleNames = roleNames ?? GetRoles().Where(role => role.Id == roleId).Select(role => role.Name).ToList()).Contains(item.OwnerName));
				default:
					return new OwnedCatalogObjects(all, item => item.OwnerType == EnumOwnerType.enUser);
			}
		}

		/// <summary>
		/// The items of a server list (users or roles): each element of the given name, with its name, description
		/// and id read from an attribute or a child element of that name; an element with only text is a name.
		/// </summary>
		internal static IEnumerable<(string Name, string Description, int Id)> ReadItems(string xml, string element)
		{
			if (string.IsNullOrEmpty(xml)) yield break;
			foreach (XElement item in XDocument.Parse(xml).Descendants().Where(e => string.Equals(e.Name.LocalName, element, StringComparison.OrdinalIgnoreCase)))
			{
				string name = Value(item, "name") ?? (item.HasElements ? null : item.Value.Trim());
				if (string.IsNullOrEmpty(name)) continue;
				int.TryParse(Value(item, "id"), out int id);
				yield return (name, Value(item, "description") ?? string.Empty, id);
			}
		}

		private static string Value(XElement item, string name)
		{
			XAttribute attribute = item.Attributes().FirstOrDefault(a => string.Equals(a.Name.LocalName, name, StringComparison.OrdinalIgnoreCase));
			if (attribute != null) return attribute.Value;
			XElement child = item.Elements().FirstOrDefault(e => string.Equals(e.Name.LocalName, name, StringComparison.OrdinalIgnoreCase));
			return child?.Value.Trim();
		}

		/// <summary>The objects of a catalog list that an owner holds; adding and removing go to the whole list.</summary>
		private class OwnedCatalogObjects : ICatalogObjects
		{
			private readonly ICatalogObjects _All;
			private readonly List<ICatalogObject> _Owned = new List<ICatalogObject>();

			public OwnedCatalogObjects(ICatalogObjects all, Func<ICatalogObject, bool> owns)
			{
				_All = all;
				for (int index = 0; index < all.Count; index++)
				{
					ICatalogObject item = all.GetAt(index);
					if (owns(item)) _Owned.Add(item);
				}
			}

			public int Count => _Owned.Count;

			public ICatalogObject GetAt(int Index) => _Owned[Index];

			public ICatalogObject GetByName(string Name) => _Owned.FirstOrDefault(item => item.Name == Name);

			public ICatalogObject AddObject(int OwnerID, EnumOwnerType OwnerType, string Name, et_ObjectType Type, string Description, int Flags)
			{
				ICatalogObject added = _All.AddObject(OwnerID, OwnerType, Name, Type, Description, Flags);
				_Owned.Add(added);
				return added;
			}

			public void Remove(int ID)
			{
				_All.Remove(ID);
				_Owned.RemoveAll(item => item.ID == ID);
			}
		}
	}
}
