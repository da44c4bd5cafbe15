/*
 * Base class for proxies that forward connection state and authentication calls to a parent
 * TerminologyConnector. Every proxy that shares a parent therefore reads and writes the same
 * cookie, privilege, server URL, user identity and termbase-id map. Parent has to be set before
 * any other member is used, because each forwarding member dereferences it. Derived classes can
 * also block on a long-running server task through WaitForTask.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Garletor.MultiTerm.Core.Common;
using Garletor.MultiTerm.Core.Contracts;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.Enterprise2.MultiTerm.Client.IdentityModel;

namespace Garletor.MultiTerm.Client.Connectors
{
  /// <summary>
  /// The purpose of this class is to port interface and functionality from ITerminologyConnector. 
  /// </summary>
  public class TerminologyConnectorProxy
  {
    /// <summary>
    /// Owns all of the shared state. While it is null, every forwarding member below throws
    /// NullReferenceException.
    /// </summary>
    protected internal TerminologyConnector Parent
    {
      get;
      set;
    }

    /// <summary>
    /// Read through the parent on each access rather than cached here.
    /// </summary>
    protected internal ITerminologyConnectionProvider ConnectionProvider
    {
      get { return Parent.ConnectionProvider; }
    }

    protected internal void InvalidateConnectionProvider()
    {
      Parent.InvalidateConnectionProvider();
    }

    protected internal void SetAuthenticationForConnectionProvider(string baseAddress, bool isWindowsUser, string userName, string password, PersistOption credentialsPersistOption)
    {
      Parent.SetAuthenticationForConnectionProvider(baseAddress, isWindowsUser, userName, password, credentialsPersistOption);
    }

    protected internal void SetAuthenticationForConnectionProvider(string baseAddress, UserCredentials userCredentials, PersistOption credentialsPersistOption)
    {
      Parent.SetAuthenticationForConnectionProvider(baseAddress, userCredentials, credentialsPersistOption);
    }

    protected internal string Cookie
    {
      get { return Parent.Cookie; }
      set { Parent.Cookie = value; }
    }

    protected internal ServerPrivilege Privilege
    {
      get { return Parent.Privilege; }
      set { Parent.Privilege = value; }
    }

    protected internal bool IsLocal
    {
      get { return Parent.IsLocal; }
      set { Parent.IsLocal = value; }
    }

    protected internal bool FromOnline
    {
      get { return Parent.FromOnline; }
      set { Parent.FromOnline = value; }
    }

    protected internal string ServerUrl
    {
      get { return Parent.ServerUrl; }
      set { Parent.ServerUrl = value; }
    }

    protected internal int ConnectedUserID
    {
      get { return Parent.ConnectedUserID; }
      set { Parent.ConnectedUserID = value; }
    }

    protected internal string ConnectedUserName
    {
      get { return Parent.ConnectedUserName; }
      set { Parent.ConnectedUserName = value; }
    }

    protected internal Dictionary<string, int> UserTermbaseIds
    {
      get { return Parent.UserTermbaseIds; }
      set { Parent.UserTermbaseIds = value; }
    }

    /// <summary>
    /// A null taskId returns at once. Otherwise the method sleeps waitPeriod milliseconds before
    /// each poll, including the first. A null task state from the server counts as finished and
    /// returns. An Error status throws, and any other status keeps it polling. For example, with
    /// waitPeriod 500 the first check comes half a second after the call.
    /// </summary>
    protected void WaitForTask(string taskId, int waitPeriod)
    {
      if (taskId != null)
      {
        TaskState taskState;
        while (true)
        {
          System.Threading.Thread.Sleep(waitPeriod);

          taskState = ConnectionProvider.ServerGetTaskState(taskId);
          if (taskState == null)
            return;
          else if (taskState.TaskStatus == TaskStatus.Error)
            break;
        }

        // Reached only through the break on Error, so taskState is non-null here and its Message
        // becomes the exception text.
        throw new Exception(taskState.Message);
      }
    }

    /// <summary>
    /// Hands COM callers the shared parent itself, not a copy, so changes made through it reach
    /// every proxy.
    /// </summary>
    public TerminologyConnector _GetTerminologyConnectorForCOM()
    {
      return Parent;
    }
  }
}
