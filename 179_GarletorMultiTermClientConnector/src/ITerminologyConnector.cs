/*
 * Declares the connector contract that groups typed proxies for security, server, user management,
 * catalog, search, jobs and termbase operations with search access and a per-termbase cookie
 * lookup. It also defines enums for a user's privilege level and the server generation. The
 * connector is disposable.
 */
using System;
using System.Net.NetworkInformation;

using Garletor.MultiTerm.Core.Connectors;
using Garletor.MultiTerm.Core.Contracts;
using Garletor.MultiTerm.Core.Common;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Core.Settings;


using Garletor.Enterprise2.MultiTerm.Client.IdentityModel;
using Garletor.Enterprise2.MultiTerm.Client;

using ClientIdentityModel =   Garletor.Enterprise2.MultiTerm.Client.IdentityModel;
using Garletor.Enterprise2.Platform.Contracts.IdentityModel;
using System.ServiceModel;
using System.Management;

namespace Garletor.MultiTerm.Client.Connectors
{
  public interface ITerminologyConnector : IDisposable
  {
    SecurityProxy Security { get; }
    ServerProxy Server { get; }
    UserManagementProxy UserManagement { get; }
    CatalogProxy Catalog { get; }
    SearchProxy Search { get; }
    JobsProxy Jobs { get; }
    TermbaseProxy Termbase { get; }

    SearchAccess SearchAccess { get; }

    /// <summary>
    /// Takes the physical database name of a termbase and returns a string cookie for it.
    /// </summary>
    string GetTermbaseCookie(string physicalDBName);
  }

  public enum ServerPrivilege
  {
    /// <summary>
    /// LoggedOut is -1, one below Unauthorized at 0, and the values rise with the level of access.
    /// </summary>
    LoggedOut = -1,
    Unauthorized = 0,
    NormalUser = 1,
    AdminUser = 2,
  };

  public enum EServerVersion
  {
    Groupshare2014,
    Groupshare2015,
    Groupshare2017,

    // The server version the administrator works with (the current one), under the name it checks for.
    SV26COMPATIBLE = Groupshare2017
  }
}
