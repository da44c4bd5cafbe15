/*
 * Provides a local-termbase implementation of ITerminologyConnectionProvider by forwarding almost
 * every call to one of several COM interop objects that the constructor creates once per connector
 * instance. Most methods follow the same pattern: log the inputs at debug level, call the COM
 * object, optionally log the result, and translate failures so that an SEHException is logged and
 * rewrapped while any other exception is rethrown unchanged. Operations that are invalid on a
 * local termbase, such as security, jobs, passwords and edition, throw NotImplementedException
 * instead of calling COM. A few methods do real work on top of COM: they parse concept-id XML,
 * build a centred or filter-restricted browse hit list, merge entries through MtCommon, and
 * convert multisearch results into concrete arrays. A process-wide static table of task states is
 * shared by all instances, and Dispose releases the COM objects.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Xml;
using System.Xml.XPath;
using log4net;
using Garletor.MultiTerm.Common.Interop;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Core.Common.Search;
using Garletor.MultiTerm.Core.Contracts;
using Garletor.MultiTerm.Core.Search;
using Garletor.MultiTerm.Server.Interop;
using _MtServer = Garletor.MultiTerm.Server.Interop.MtServerClass;
using _MtCatalogServer = Garletor.MultiTerm.Server.Interop.MtCatalogServerClass;
using _MtTermbase = Garletor.MultiTerm.Server.Interop.MtTermbaseClass;
using _MtSearchEx = Garletor.MultiTerm.Server.Interop.MtSearchExClass;
using _MtUtility = Garletor.MultiTerm.Server.Interop.MtUtilityClass;
using _MtCommon = Garletor.MultiTerm.Common.Interop.MtCommonClass;
using _MtSearchCount = Garletor.MultiTerm.Server.Interop.MtSearchCountClass;
using _MtMultiTermSearch = Garletor.MultiTerm.Core.Search.MultiTermSearch;
using Garletor.MultiTerm.Core.RenderEngine;

namespace Garletor.MultiTerm.Core.Connectors
{
  /// <summary>
  /// Every public member is virtual except ServerGetTaskState, TermbaseGetOrganization and Dispose.
  /// A derived connector can therefore replace any forwarding call and still keep the shared task
  /// table, the logging and the COM release.
  /// </summary>
  public class LegacyInlineConnector : ITerminologyConnectionProvider, IDisposable
  {
    /// <summary>
    /// Task states live in one static table for the whole process, keyed by task id, so every
    /// connector instance sees the same entries. Dictionary is not thread-safe, so each helper
    /// below touches it only while holding _TaskStatesLock.
    /// </summary>
    protected static Dictionary<string, TaskState> _TaskStates = new Dictionary<string, TaskState>();
    /// <summary>
    /// This is a static lock object that guards _TaskStates. Because it is static, it serialises
    /// task-table access across all connector instances and not just within one.
    /// </summary>
    private static readonly object _TaskStatesLock = new object();
    /// <summary>
    /// Return string for unimplemented operation calls for local connector
    /// </summary>
    private const string LocalOperationInvalid = "Operation not valid on a local termbase";

    /// <summary>
    /// The COM objects below are created once in the constructor and reused by every call on this
    /// connector. They are released together in Dispose, so any call made after Dispose has no
    /// usable objects behind it.
    /// </summary>
    protected MtCatalogServer _MtCatalogServer;
    protected MtCommon _MtCommon;
    protected MtSearchCount _MtSearchCount;
    protected MtSearchEx _MtSearchEx;
    protected MtServer _MtServer;
    protected MtTermbase _MtTermbase;
    protected MtUtility _MtUtility;
    /// <summary>
    /// This search helper is built in the constructor from the same _MtSearchCount, _MtSearchEx and
    /// _MtTermbase fields. It serves Multisearch, MultisearchNext and MultisearchPrev, and it is
    /// also passed to InconsistencyLayout.
    /// </summary>
    protected IMultiTermSearch _MultiTermSearch;
    /// <summary>
    /// This lock is per instance. Only ServerLogIn and ServerLogOut take it, so those two calls are
    /// serialised against each other on one connector. Every other _MtServer call is made without
    /// it.
    /// </summary>
    private readonly object MtDbServicesLock = new object();
    /// <summary>
    /// This field stays null until the Logger property first runs, which then fills it and keeps
    /// it.
    /// </summary>
    private ILog _Logger;

    /// <summary>
    /// Replaces any entry already stored under the same id with a fresh in-progress state whose
    /// Progress is -1. A restarted id therefore loses its old status and message.
    /// </summary>
    protected static void AddTaskState(string taskId)
    {
      lock (_TaskStatesLock)
      {
        _TaskStates[taskId] = new TaskState() { TaskStatus = TaskStatus.InProgress, TaskId = taskId, Progress = -1 };
      }
    }

    /// <summary>
    /// The ContainsKey check and the indexer read both happen under the same lock, so the entry
    /// cannot be removed in between. An unknown id returns null. A known id returns the stored
    /// TaskState object itself, not a snapshot.
    /// </summary>
    protected static TaskState GetTaskState(string taskId)
    {
      lock (_TaskStatesLock)
      {
        if (_TaskStates.ContainsKey(taskId))
        {
          return _TaskStates[taskId];
        }
        return null;
      }
    }

    /// <summary>
    /// Builds a new Error state with the message rather than updating the existing entry, so any
    /// Progress value recorded earlier is dropped. The entry stays in the table until
    /// ServerGetTaskState reads it.
    /// </summary>
    protected static void SetErroredTask(string taskId, string error)
    {
      lock (_TaskStatesLock)
      {
        _TaskStates[taskId] = new TaskState() { TaskStatus = TaskStatus.Error, TaskId = taskId, Message = error };
      }
    }

    /// <summary>
    /// An id that is not in the table is silently ignored, so calling this twice for the same task
    /// is harmless.
    /// </summary>
    protected static void RemoveTask(string taskId)
    {
      lock (_TaskStatesLock)
      {
        if (_TaskStates.ContainsKey(taskId))
          _TaskStates.Remove(taskId);
      }
    }

    /// <summary>
    /// The expressions of the form new _MtServer() resolve to the using aliases at the top of the
    /// file, which are the concrete interop classes, while the fields of the same name are typed by
    /// the interfaces. The alias wins here because new needs a type.
    /// </summary>
    public LegacyInlineConnector()
    {
      _MtServer = new _MtServer();
      _MtCatalogServer = new _MtCatalogServer();
      _MtTermbase = new _MtTermbase();
      _MtSearchEx = new _MtSearchEx();
      _MtUtility = new _MtUtility();
      _MtCommon = new _MtCommon();
      _MtSearchCount = new _MtSearchCount();
      // This line must come after the three fields it receives are assigned. If it ran earlier,
      // MultiTermSearch would be constructed with null references.
      _MultiTermSearch = new _MtMultiTermSearch(_MtSearchCount, _MtSearchEx, _MtTermbase);
    }

    #region ITerminologyConnectionProvider Members

    /// <summary>
    /// Returns the mtPrivilege value from _MtServer.LogIn cast to int, with the cookie and uid
    /// outputs filled directly by the COM call. This method has no password parameter, so a fixed
    /// literal fills that slot of LogIn. Only the COM call itself sits inside MtDbServicesLock, and
    /// the debug log runs before the lock is taken.
    /// </summary>
    public virtual int ServerLogIn(string serverAddress, string userId, bool fromOnline, string clientGUID, string clientMachine, string callingApplication, bool windowsUser, out string cookie, out int uid)
    {
      if (Logger.IsDebugEnabled)
        Logger.DebugFormat("ServerLogIn : ServerAddress:{0}, UserId:{1}, FromOnline:{2}, ClientGuid:{3}, ClientMachine:{4}, CallingApplication:{5}, IsWindowsUser:{6}",
          serverAddress, userId, fromOnline, clientGUID, clientMachine, callingApplication, windowsUser);

      try
      {
        mtPrivilege result;
        lock (MtDbServicesLock)
        {
          result = _MtServer.LogIn(serverAddress, userId, "DUMMYPASS", fromOnline, clientGUID, clientMachine,
                                   windowsUser, out cookie, out uid);
        }
        // The cast exposes the privilege enum to interface callers as a plain int. Its numeric
        // value is whatever the interop enum defines.
        return (int)result;
      }
      catch (Exception ex)
      {
        // This is the error rule used by every forwarding method in this class. An SEHException,
        // which the runtime raises for unmapped native faults such as those coming from the COM
        // layer, is logged at error level and replaced by an InvalidOperationException that keeps
        // the message and carries the original as InnerException. Any other exception reaches the
        // bare throw below.
        if (LogFatalException(ex)) throw GetSafeException(ex);
        // A bare throw rethrows the original exception with its stack trace intact. Writing throw
        // ex would reset the trace to this line.
        throw;
      }
    }

    /// <summary>
    /// Returning from inside the lock block is safe, because the lock is released whether LogOut
    /// returns or throws. The bool comes unchanged from _MtServer.LogOut.
    /// </summary>
    public virtual bool ServerLogOut(string userCookie)
    {
      if (Logger.IsDebugEnabled)
        Logger.DebugFormat("ServerLogOut : UserCookie:{0}", userCookie);

      try
      {
        lock (MtDbServicesLock)
        {
          return _MtServer.LogOut(userCookie);
        }
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    /// <summary>
    /// Unlike ServerLogIn and ServerLogOut, this call does not take MtDbServicesLock. The only
    /// argument is the cookie of the session to end, and the caller's own cookie is not passed.
    /// </summary>
    public virtual bool ServerDisconnectUser(string userToDisconnectCookie)
    {
      if (Logger.IsDebugEnabled)
        Logger.DebugFormat("ServerDisconnectUser : {0}", userToDisconnectCookie);

      try
      {
        return _MtServer.DisconnectUser(userToDisconnectCookie);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    /// <summary>
    /// Logs twice, once before the call and once after with the returned termbase string. At debug
    /// level the whole list therefore appears in the log. If the call throws, only the first line
    /// is written.
    /// </summary>
    public virtual string ServerGetTermbases(string userCookie)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("ServerGetTermbases : {0}", userCookie);

        string termbases = _MtServer.GetTermbases(userCookie);

        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("ServerGetTermbases : {0} : {1}", userCookie, termbases);

        return termbases;
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    /// <summary>
    /// The int is cast to mtDatabaseType both for the log, where a defined value prints as its name
    /// and an undefined one as its number, and for the COM call. The userId and password are passed
    /// to COM but are not logged.
    /// </summary>
    public virtual void ServerConfigureDatabaseServerParameters(string userCookie, int databaseType, string location, string userId, string password)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("ServerConfigureDatabaseServerParameters UserCookie:{0}, databaseType:{1}, location:{2}", userCookie, (mtDatabaseType)databaseType, location);

        _MtServer.ConfigureDatabaseServerParamters(userCookie, (mtDatabaseType)databaseType, location, userId, password);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    /// <summary>
    /// The bool result and both outputs, uId and databaseName, come straight from
    /// _MtServer.Connect. They are only assigned if the call returns normally.
    /// </summary>
    public virtual bool ServerConnect(string userCookie, string termbaseName, out int uId, out string databaseName)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("ServerConnect : Termbase {0} UserCookie:{1}", termbaseName, userCookie);

        return _MtServer.Connect(userCookie, termbaseName, out uId, out databaseName);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    /// <summary>
    /// Forwards the definition and path unchanged to _MtServer.Create. Only the termbase name and
    /// cookie are logged, so large definitions stay out of the log.
    /// </summary>
    public virtual bool ServerCreate(string userCookie, string termbaseName, string description, string path, string definition)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("ServerCreate : Termbase:{0}, UserCookie:{1}", termbaseName, userCookie);

        return _MtServer.Create(userCookie, termbaseName, description, path, definition);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    /// <summary>
    /// This is the same as ServerCreate plus the flag that controls whether default catalog objects
    /// are added. The flag is logged alongside the name so the two create paths can be told apart
    /// in the log.
    /// </summary>
    public virtual bool ServerCreateWithOptionalDefaultObjects(string userCookie, string termbaseName, string description, string path, string definition, bool addDefaultCatalogObjects)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("ServerCreateWithOptionalDefaultObjects : Termbase:{0}, UserCookie:{1}, AddDefaultCatalogObjects:{2}", termbaseName, userCookie, addDefaultCatalogObjects);

        return _MtServer.CreateWithOptionalDefaultObjects(userCookie, termbaseName, description, path, definition, addDefaultCatalogObjects);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    /// <summary>
    /// Forwards to _MtServer.Delete and returns its bool unchanged.
    /// </summary>
    public virtual bool ServerDelete(string userCookie, string termbaseName)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("ServerDelete : Termbase:{0}, UserCookie:{1}", termbaseName, userCookie);

        return _MtServer.Delete(userCookie, termbaseName);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    /// <summary>
    /// This is the variant of ServerDelete with deleteDbObjects passed through to
    /// _MtServer.DeleteEx. The flag is logged.
    /// </summary>
    public virtual bool ServerDeleteEx(string userCookie, string termbaseName, bool deleteDbObjects)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("ServerDeleteEx : Termbase:{0}, DeleteDBObjects:{1}, UserCookie:{2}", termbaseName, deleteDbObjects, userCookie);

        return _MtServer.DeleteEx(userCookie, termbaseName, deleteDbObjects);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    /// <summary>
    /// Calls Logger.Debug without the IsDebugEnabled guard, which costs little because no message
    /// formatting happens. The userId and password go to COM and are never logged.
    /// </summary>
    public virtual void ServerCreateJetMaster(string userId, string password)
    {
      try
      {
        Logger.Debug("ServerCreateJetMaster");

        _MtServer.CreateJetMaster(userId, password);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    /// <summary>
    /// The statistics string is logged only after the call returns, so a failing call leaves no
    /// debug trace from this method.
    /// </summary>
    public virtual string ServerStatistics(string userCookie)
    {
      try
      {
        string stats = _MtServer.ServerStatistics(userCookie);

        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("ServerStatistics : UserCookie:{0}, ServerStatistics:{1}", userCookie, stats);

        return stats;
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    /// <summary>
    /// Logs the result together with the termbase name and cookie after the COM call. A thrown
    /// exception skips the log line.
    /// </summary>
    public virtual bool ServerTermbaseExists(string userCookie, string termbase)
    {
      try
      {
        bool result = _MtServer.TermbaseExists(userCookie, termbase);

        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("ServerTermbaseExists : Termbase:{0}, UserCookie:{1}, Exists:{2}", termbase, userCookie, result);

        return result;
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    /// <summary>
    /// This call takes no cookie. The exclusive flag goes to this connector's _MtServer object as a
    /// whole.
    /// </summary>
    public virtual void ServerSetExclusiveAccess(bool exclusive)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("ServerSetExclusiveAccess : Exclusive:{0} ", exclusive);

        _MtServer.SetExclusiveAccess(exclusive);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    /// <summary>
    /// Password changes, edition queries and GroupShare role lists are not available on a local
    /// termbase. These methods throw NotImplementedException with the LocalOperationInvalid message
    /// without touching COM, so callers must catch it or avoid calling them on this connector.
    /// </summary>
    public virtual void ServerSetPassword(string cookie, string oldPassword, string newPassword)
    {
      throw new NotImplementedException(LocalOperationInvalid);
    }

    public virtual int ServerGetEdition()
    {
      throw new NotImplementedException(LocalOperationInvalid);
    }

    /// <summary>
    /// Forwards the catalog object name to _MtServer.GetXmlFromResources and returns the XML string
    /// unchanged.
    /// </summary>
    public virtual string ServerGetXmlFromResources(string userCookie, string objectName)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("ServerGetXmlFromResources : UserCookie:{0}, CatalogObjectName:{1}", userCookie, objectName);

        return _MtServer.GetXmlFromResources(userCookie, objectName);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    /// <summary>
    /// Logs the cookie before the call and the connected-users string after it.
    /// </summary>
    public virtual string ServerGetConnectedUsers(string cookie)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("ServerGetConnectedUsers : Cookie:{0}", cookie);

        string users = _MtServer.GetConnectedUsers(cookie);

        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("ServerGetConnectedUsers : ConnectedUsers:{0}", users);

        return users;
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }
    
    /// <summary>
    /// Applicable to server connector
    /// </summary>
    /// <param name="cookie"></param>
    /// <returns></returns>
    public virtual string ServerGetConnectedUsers2(string cookie)
    {
      // Simply delegates, so a subclass that overrides ServerGetConnectedUsers also changes what
      // this method returns unless it overrides both.
      return ServerGetConnectedUsers(cookie);
    }

    /// <summary>
    /// Passes the physical database name to _MtServer.Disconnect as given. Nothing is returned, and
    /// failures surface only as exceptions.
    /// </summary>
    public virtual void ServerDisconnect(string userCookie, string physicalDBName)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("ServerDisconnect : PhysicalDBName:{0}, Cookie:{1}", physicalDBName, userCookie);

        _MtServer.Disconnect(userCookie, physicalDBName);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    /// <summary>
    /// Only the cookie is logged before the call. The user list, dates and format flags are
    /// forwarded unlogged, and the full report text is logged after the call returns.
    /// </summary>
    public virtual string ServerGetUsageReport(string userCookie, string userNames, DateTime startDate, DateTime endDate, bool perDay, bool xmlFormat)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("ServerGetUsageReport : Cookie:{0}", userCookie);

        string report = _MtServer.GetUsageReport(userCookie, userNames, startDate, endDate, perDay, xmlFormat);

        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("ServerGetUsageReport : UsageReport:{0}", report);

        return report;
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    /// <summary>
    /// Supplies Environment.MachineName, the name of the machine this process runs on, as the fifth
    /// argument to COM. The guid and description are forwarded but not logged.
    /// </summary>
    public virtual void ServerAddTermbaseFromFile(string guid, string name, string description, string filePath)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("ServerAddTermbaseFromFile : Name:{0},  FilePath:{1}", name, filePath);

        _MtServer.AddTermbaseFromFile(guid, name, description, filePath, System.Environment.MachineName);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    /// <summary>
    /// Returns the bool from _MtServer.IsTermbaseFileUpToDate, logging it with the file path after
    /// the call.
    /// </summary>
    public virtual bool ServerIsTermbaseFileUpToDate(string guid, string filePath)
    {
      try
      {
        bool uptodate = _MtServer.IsTermbaseFileUpToDate(guid, filePath);

        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("ServerIsTermbaseFileUpToDate : FilePath:{0}, UpToDate:{1}", filePath, uptodate);

        return uptodate;
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    /// <summary>
    /// Error states are handed out once and then removed, while in-progress states stay. For
    /// example, after SetErroredTask("t1", "x") the first call returns the Error state and deletes
    /// it, and a second call returns null. GetTaskState and RemoveTask take _TaskStatesLock again,
    /// which Monitor allows for the same thread, and holding it across both makes the
    /// read-and-remove a single step.
    /// </summary>
    public TaskState ServerGetTaskState(string taskId)
    {
      lock (_TaskStatesLock)
      {
        TaskState state = GetTaskState(taskId);
        if (state != null && state.TaskStatus == TaskStatus.Error)
          RemoveTask(taskId);
        return state;
      }
    }
    /// <summary>
    /// The bool result and the updateable and newerVersion outputs all come from one COM call. All
    /// three are logged afterwards.
    /// </summary>
    public virtual bool ServerIsTermbaseFileUpToDateEx(string guid, string filePath, out bool updateable, out bool newerVersion)
    {
      try
      {
        bool uptodate = _MtServer.IsTermbaseFileUpToDateEx(guid, filePath, out updateable, out newerVersion);

        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("ServerIsTermbaseFileUpToDateEx : FilePath:{0},  UpToDate:{1}, Updateable:{2}, NewerVersion{3}",
            filePath, uptodate, updateable, newerVersion);

        return uptodate;
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    public virtual GroupShareRole[] ServerGetGroupShareRoles()
    {
      throw new NotImplementedException(LocalOperationInvalid);
    }

    #region Catalog
    /// <summary>
    /// Logs the returned catalog XML in full at debug level, which can be large. The userActingID
    /// and needDescription values are forwarded unchanged.
    /// </summary>
    public virtual string GetCatalogXMLRepresentation(string cookie, int userActingID, bool needDescription)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("GetCatalogXMLRepresentation  : UserCookie:{0}, UserActingId:{1}, NeedDescription:{2}", cookie, userActingID, needDescription);

        string xml = _MtCatalogServer.GetCatalogXMLRepresentation(cookie, userActingID, needDescription);


        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("GetCatalogXMLRepresentation  : Result:{0}", xml);

        return xml;
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    /// <summary>
    /// This is the same as GetCatalogXMLRepresentation but limited to one object type. The
    /// objectType int is passed through without validation.
    /// </summary>
    public virtual string GetCatalogXMLRepresentationForType(string cookie, int userActingID, int objectType, bool needDescription)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("GetCatalogXMLRepresentationForType  : Cookie:{0}, UserActingId:{1}, NeedDescription:{2}, ObjectType:{3}", cookie, userActingID, needDescription, objectType);

        return _MtCatalogServer.GetCatalogXMLRepresentationForType(cookie, userActingID, objectType, needDescription);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    /// <summary>
    /// Returns the XML for one catalog object by id. The same COM call is used internally by
    /// TermbaseBrowseFiltered with userActingID 0 and by GetConceptCSS with -1.
    /// </summary>
    public virtual string GetObjectXMLRepresentation(string cookie, int userActingID, int objectID)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("GetObjectXMLRepresentation  : Cookie:{0}, UserActingId:{1}, ObjectId:{2}", cookie, userActingID, objectID);

        return _MtCatalogServer.GetObjectXMLRepresentation(cookie, userActingID, objectID);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    /// <summary>
    /// Creates a catalog object owned by a user. The int returned by AddObjForUser is passed back
    /// unchanged.
    /// </summary>
    public virtual int CatalogAddObjForUser(string cookie, int userActingID, int ownerID, string name, int objectType, string description)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("CatalogAddObjForUser  : Cookie:{0}, UserActingId:{1}, OwnerID:{2}, Name:{3}, ObjectType:{4}, Description:{5}",
          cookie, userActingID, ownerID, name, objectType, description);

        return _MtCatalogServer.AddObjForUser(cookie, userActingID, ownerID, name, objectType, description);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    /// <summary>
    /// This is the role-owned counterpart of CatalogAddObjForUser. The owner is a role id, and the
    /// int result passes through unchanged.
    /// </summary>
    public virtual int CatalogAddObjForRole(string cookie, int userActingID, int ownerRoleID, string name, int objectType, string description)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("CatalogAddObjForRole  : Cookie:{0}, UserActingId:{1}, OwnerID:{2}, Name:{3}, ObjectType:{4}, Description:{5}",
          cookie, userActingID, ownerRoleID, name, objectType, description);

        return _MtCatalogServer.AddObjForRole(cookie, userActingID, ownerRoleID, name, objectType, description);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    /// <summary>
    /// Updates name and description for a user-owned object. Nothing is returned, so failures
    /// surface only as exceptions.
    /// </summary>
    public virtual void CatalogUpdateForUser(string cookie, int userActingID, int objectID, int ownerID, string name, string description)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("CatalogUpdateForUser  : Cookie:{0}, UserActingId:{1}, ObjectID:{2}, OwnerID:{3}, Name:{4}, Description:{5}",
          cookie, userActingID, objectID, ownerID, name, description);

        _MtCatalogServer.UpdateForUser(cookie, userActingID, objectID, ownerID, name, description);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    /// <summary>
    /// This is the role-owned counterpart of CatalogUpdateForUser.
    /// </summary>
    public virtual void CatalogUpdateForRole(string cookie, int userActingID, int objectID, int roleOwnerID, string name, string description)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("CatalogUpdateForRole  : Cookie:{0}, UserActingId:{1}, ObjectID:{2}, RoleOwnerID:{3}, Name:{4}, Description:{5}",
          cookie, userActingID, objectID, roleOwnerID, name, description);

        _MtCatalogServer.UpdateForRole(cookie, userActingID, objectID, roleOwnerID, name, description);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    /// <summary>
    /// Removes the catalog objects for the given user owner id through one COM call.
    /// </summary>
    public virtual void CatalogRemoveAllForUser(string cookie, int userActingID, int ownerID)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("CatalogRemoveAllForUser  : Cookie:{0}, UserActingId:{1}, OwnerID:{2}",
          cookie, userActingID, ownerID);

        _MtCatalogServer.RemoveAllForUser(cookie, userActingID, ownerID);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    /// <summary>
    /// This is the role-owned counterpart of CatalogRemoveAllForUser.
    /// </summary>
    public virtual void CatalogRemoveAllForRole(string cookie, int userActingID, int roleOwnerID)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("CatalogRemoveAllForRole  : Cookie:{0}, UserActingId:{1}, RoleOwnerID:{2}",
          cookie, userActingID, roleOwnerID);

        _MtCatalogServer.RemoveAllForRole(cookie, userActingID, roleOwnerID);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    /// <summary>
    /// Removes a single catalog object by id.
    /// </summary>
    public virtual void CatalogRemoveObj(string cookie, int userActingID, int objectID)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("CatalogRemoveObj  : Cookie:{0}, UserActingId:{1}, ObjectID:{2}",
          cookie, userActingID, objectID);

        _MtCatalogServer.RemoveObj(cookie, userActingID, objectID);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    /// <summary>
    /// The object XML is forwarded to COM but left out of the log. Only the cookie and the ids are
    /// recorded.
    /// </summary>
    public virtual void CatalogPutObjectXMLRepresentation(string cookie, int userActingID, int objectID, string xml)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("CatalogPutObjectXMLRepresentation  : Cookie:{0}, UserActingId:{1}, ObjectID:{2}",
          cookie, userActingID, objectID);

        _MtCatalogServer.PutObjectXMLRepresentation(cookie, userActingID, objectID, xml);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    /// <summary>
    /// Adds a system catalog object. The XML body is not logged, but the name and type are.
    /// </summary>
    public virtual void CatalogAddSystemObject(string cookie, string name, string xml, int type)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("CatalogAddSystemObject  : Cookie:{0}, Name:{1}, Type:{2}",
          cookie, name, type);

        _MtCatalogServer.AddSystemObject(cookie, name, xml, type);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    /// <summary>
    /// This is the same as CatalogAddSystemObject but with a description. The XML body is again
    /// kept out of the log.
    /// </summary>
    public virtual void CatalogAddCopyOfSystemObject(string cookie, string name, string description, string xml, int type)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("CatalogAddCopyOfSystemObject  : Cookie:{0}, Name:{1}, Description:{2}, Type:{3}",
          cookie, name, description, type);

        _MtCatalogServer.AddCopyOfSystemObject(cookie, name, description, xml, type);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    #endregion

    #region Search
    /// <summary>
    /// The isFromOnline flag selects the COM object: true uses _MtSearchCount and false uses
    /// _MtSearchEx. The same arguments and outputs go to either one. All three outputs and the
    /// returned XML are logged after the call.
    /// </summary>
    public virtual string SearchExistTarget(string cookie, string index, string query, int startingID, int maxhits, string sourceIndex, string targetIndex, bool ignoreFilter
      , bool isFromOnline, out int searchSpace, out string lastTerm, out int lastConceptID)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("SearchExistTarget : Cookie:{0}, Index:{1}, Query:{2}, StartingId:{3}, MaxHits:{4}, SourceIndex:{5}, TargetIndex:{6}, IgnoreFilter:{7}, IsFromOnline:{8}",
          cookie, index, query, startingID, maxhits, sourceIndex, targetIndex, ignoreFilter, isFromOnline);

        string returnedXml;
        if (isFromOnline)
        {
          returnedXml = _MtSearchCount.SearchExistTarget(cookie, index, query, startingID, maxhits, sourceIndex, targetIndex,
        ignoreFilter, out searchSpace, out lastTerm, out lastConceptID);
        }
        else
        {
          returnedXml = _MtSearchEx.SearchExistTarget(cookie, index, query, startingID, maxhits, sourceIndex, targetIndex,
        ignoreFilter, out searchSpace, out lastTerm, out lastConceptID);
        }

        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("SearchExistTarget : Result:{0}, SearchSpace:{1}, LastTerm:{2}, LastConceptId:{3}",
          returnedXml, searchSpace, lastTerm, lastConceptID);

        return returnedXml;
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }

    }

    /// <summary>
    /// Always goes to _MtSearchEx, whatever object served the first SearchExistTarget call. It has
    /// no online branch.
    /// </summary>
    public virtual string SearchNextExistTarget(string cookie, string query, string startTerm, int startConceptID, string index, int maxhits,
      string sourceIndex, string targetIndex, bool ignoreFilter, out string lastTerm, out int lastConceptID)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("SearchNextExistTarget : Cookie:{0}, Query:{1}, StartTerm:{2}, StartConceptId:{3}, Index:{4}, MaxHits:{5}, SourceIndex:{6}, TargetIndex:{7}, IgnoreFilter:{8}",
          cookie, query, startTerm, startConceptID, index, maxhits, sourceIndex, targetIndex, ignoreFilter);

        string result = _MtSearchEx.SearchNextExistTarget(cookie, query, startTerm, startConceptID, index, maxhits,
        sourceIndex, targetIndex, ignoreFilter, out lastTerm, out lastConceptID);

        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("SearchNextExistTarget : Result:{0}, LastTerm:{1}, LastConceptId:{2}",
          result, lastTerm, lastConceptID);

        return result;
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }

    }

    /// <summary>
    /// This mirrors SearchNextExistTarget, moving in the other direction through
    /// _MtSearchEx.SearchPreviousExistTarget.
    /// </summary>
    public virtual string SearchPreviousExistTarget(string cookie, string query, string startTerm, int startConceptId, string index, int maxhits,
      string sourceIndex, string targetIndex, bool ignoreFilter, out string lastTerm, out int lastConceptID)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("SearchPreviousExistTarget : Cookie:{0}, Query:{1}, StartTerm:{2}, StartConceptId:{3}, Index:{4}, MaxHits:{5}, SourceIndex:{6}, TargetIndex:{7}, IgnoreFilter:{8}",
          cookie, query, startTerm, startConceptId, index, maxhits, sourceIndex, targetIndex, ignoreFilter);

        string result = _MtSearchEx.SearchPreviousExistTarget(cookie, query, startTerm, startConceptId, index, maxhits,
        sourceIndex, targetIndex, ignoreFilter, out lastTerm, out lastConceptID);

        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("SearchPreviousExistTarget : Result:{0}, LastTerm:{1}, LastConceptId:{2}",
          result, lastTerm, lastConceptID);

        return result;
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }

    }
    #endregion

    #region Security
    /// <summary>
    /// User and role management does not exist on a local termbase. Every method in this region
    /// throws NotImplementedException with LocalOperationInvalid and never reaches COM.
    /// </summary>
    public virtual string SecurityGetUsers(string cookie)
    {
      throw new NotImplementedException(LocalOperationInvalid);
    }

    public virtual string SecurityGetUsersWithUserIds(string cookie)
    {
      throw new NotImplementedException(LocalOperationInvalid);
    }

    public virtual int SecurityAddUser(string cookie, string userId)
    {
      throw new NotImplementedException(LocalOperationInvalid);
    }

    public virtual void SecurityDeleteUser(string cookie, string userId)
    {
      throw new NotImplementedException(LocalOperationInvalid);
    }

    public virtual string SecurityGetRoles(string cookie)
    {
      throw new NotImplementedException(LocalOperationInvalid);
    }

    public virtual string SecurityGetRole(string cookie, object role)
    {
      throw new NotImplementedException(LocalOperationInvalid);
    }

    public virtual int SecurityAddRole(string cookie, string roleXml)
    {
      throw new NotImplementedException(LocalOperationInvalid);
    }

    public virtual void SecurityDeleteRole(string cookie, object role)
    {
      throw new NotImplementedException(LocalOperationInvalid);
    }

    public virtual void SecurityUpdateRole(string cookie, string roleXml)
    {
      throw new NotImplementedException(LocalOperationInvalid);
    }

    public virtual void SecurityAddRoleToUser(string cookie, string userId, object role)
    {
      throw new NotImplementedException(LocalOperationInvalid);
    }

    public virtual void SecurityDeleteRoleFromUser(string cookie, string userId, object role)
    {
      throw new NotImplementedException(LocalOperationInvalid);
    }

    public virtual string SecurityGetUserRoles(string cookie, string userId)
    {
      throw new NotImplementedException(LocalOperationInvalid);
    }

    public virtual string SecurityGetRoleUsers(string cookie, string roleName)
    {
      throw new NotImplementedException(LocalOperationInvalid);
    }

    public virtual GroupShareRole[] SecurityGetGroupShareRoles(string Cookie, int termbaseRoleId)
    {
      throw new NotImplementedException(LocalOperationInvalid);
    }

    public virtual void SecurityAddGroupShareRole(string Cookie, int termbaseRoleId, Guid gsRoleId)
    {
      throw new NotImplementedException(LocalOperationInvalid);
    }

    public virtual void SecurityRemoveGroupShareRole(string Cookie, int termbaseRoleId, Guid gsRoleId)
    {
      throw new NotImplementedException(LocalOperationInvalid);
    }
    #endregion



    /// <summary>
    /// Not virtual, and it throws a NotImplementedException with no message, unlike the other
    /// local-only methods. The organizationName output is never assigned because the throw comes
    /// first.
    /// </summary>
    public string TermbaseGetOrganization(string termbaseName, out string organizationName)
    {
      throw new System.NotImplementedException();
    }

    #region MtTermbase
    /// <summary>
    /// Returns the termbase name that _MtTermbase reports for this cookie.
    /// </summary>
    public virtual string TermbaseName(string cookie)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("TermbaseName : Cookie:{0}", cookie);

        return _MtTermbase.Name(cookie);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    /// <summary>
    /// Returns the inner schema string. TermbaseMergeEntries passes this same value to
    /// MtCommon.SetSchema before merging.
    /// </summary>
    public virtual string TermbaseInnerSchema(string cookie)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("TermbaseInnerSchema : Cookie:{0}", cookie);

        return _MtTermbase.InnerSchema(cookie);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    public virtual string TermbaseDefinition(string cookie)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("TermbaseDefinition : Cookie:{0}", cookie);

        return _MtTermbase.Definition(cookie);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    /// <summary>
    /// Returns the statistics string from _MtTermbase without logging it.
    /// </summary>
    public virtual string TermbaseStatistics(string cookie)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("TermbaseStatistics : Cookie:{0}", cookie);

        return _MtTermbase.Statistics(cookie);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    public virtual bool TermbaseSecurity(string cookie)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("TermbaseSecurity : Cookie:{0}", cookie);

        return _MtTermbase.Security(cookie);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    /// <summary>
    /// The new definition is forwarded but not logged. Only the cookie is recorded.
    /// </summary>
    public virtual void TermbaseUpdateDefinition(string cookie, string newDefinition)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("TermbaseUpdateDefinition : Cookie:{0}", cookie);

        _MtTermbase.UpdateDefinition(cookie, newDefinition);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    /// <summary>
    /// The reorganisation runs inside the COM call on the caller's thread, and no entry is added to
    /// _TaskStates. The taskId is therefore always null and there is nothing to poll with
    /// ServerGetTaskState.
    /// </summary>
    public virtual void TermbaseReorganize(string cookie, out string taskId)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("TermbaseReorganize : Cookie:{0}", cookie);

        // The out parameter is assigned before the COM call to meet the C# rule that outs are
        // definitely assigned on every normal return.
        taskId = null;

        _MtTermbase.Reorganize(cookie);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    /// <summary>
    /// This behaves the same way as TermbaseReorganize. The fullReorg and fromImport flags are
    /// forwarded, and the taskId is always null.
    /// </summary>
    public virtual void TermbaseReorganizeEx(string cookie, bool fullReorg, bool fromImport, out string taskId)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("TermbaseReorganizeEx : Cookie:{0}, FullReord:{1}, FromImport:{2}", cookie, fullReorg, fromImport);

        taskId = null;

        _MtTermbase.ReorganizeEx(cookie, fullReorg, fromImport);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    public virtual void TermbaseSetExclusiveAccess(string cookie)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("TermbaseSetExclusiveAccess : Cookie:{0}", cookie);

        _MtTermbase.SetExclusiveAccess(cookie);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    /// <summary>
    /// The userID, fromExport and fromOnline values are forwarded unchanged. TermbaseMergeEntries
    /// calls this method with -1, false, false, and TermbaseGetConceptX calls
    /// _MtTermbase.GetConcept directly.
    /// </summary>
    public virtual string TermbaseGetConcept(string cookie, int conceptID, int userID, bool fromExport, bool fromOnline)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("TermbaseGetConcept : Cookie:{0}, ConceptId:{1}, UserId:{2}, FromExport:{3}, FromOnline:{4}", cookie, conceptID, userID, fromExport, fromOnline);

        return _MtTermbase.GetConcept(cookie, conceptID, userID, fromExport, fromOnline);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    /// <summary>
    /// Unlike TermbaseAddConcept and TermbaseUpdateConcept, this logs the full new content at debug
    /// level, so large entries appear in the log.
    /// </summary>
    public virtual void TermbaseUpdateContentWithoutCacheUpdate(string cookie, string newContent, int conceptID)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("TermbaseUpdateConcept : Cookie:{0}, ConceptId:{1}, Concept:{2}", cookie, conceptID, newContent);

        _MtTermbase.UpdateContentWithoutCacheUpdate(cookie, newContent, conceptID);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    /// <summary>
    /// The concept text is not logged, only the cookie and fromImport. The returned int comes
    /// unchanged from _MtTermbase.AddConcept.
    /// </summary>
    public virtual int TermbaseAddConcept(string cookie, string concept, bool fromImport)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("TermbaseAddConcept : Cookie:{0}, FromImport:{1}", cookie, fromImport);

        return _MtTermbase.AddConcept(cookie, concept, fromImport);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    /// <summary>
    /// Attaches a blob under a tag to a concept. The blob content is kept out of the log, and the
    /// returned int passes through.
    /// </summary>
    public virtual int TermbaseAddBLOB(string cookie, int conceptID, string tag, string blob)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("TermbaseAddBLOB : Cookie:{0}, ConceptId:{1}, Tag:{2}", cookie, conceptID, tag);

        return _MtTermbase.AddBLOB(cookie, conceptID, tag, blob);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    /// <summary>
    /// The blob is received into a local variable and then copied to the out parameter. If GetBLOB
    /// throws, blob is never assigned, but the exception leaves the method, so that cannot be
    /// observed.
    /// </summary>
    public virtual void TermbaseGetBLOB(string cookie, int blobID, out string tag, out string blob)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("TermbaseGetBLOB : Cookie:{0}, BlobId:{1}", cookie, blobID);

        string tempBlob;
        _MtTermbase.GetBLOB(cookie, blobID, out tag, out tempBlob);
        blob = tempBlob;
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    /// <summary>
    /// The concept text is forwarded unlogged. The conceptCookie is logged together with the
    /// concept id.
    /// </summary>
    public virtual void TermbaseUpdateConcept(string cookie, int conceptID, string concept, string conceptCookie)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("TermbaseUpdateConcept : Cookie:{0}, ConceptId:{1}, ConceptCookie:{2}", cookie, conceptID, conceptCookie);

        _MtTermbase.UpdateConcept(cookie, conceptID, concept, conceptCookie);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    /// <summary>
    /// Deletes one concept by id. Nothing is returned, so failures surface only as exceptions.
    /// </summary>
    public virtual void TermbaseDeleteConcept(string cookie, int conceptID)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("TermbaseDeleteConcept : Cookie:{0}, ConceptId:{1}", cookie, conceptID);

        _MtTermbase.DeleteConcept(cookie, conceptID);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    /// <summary>
    /// Returns the string from _MtTermbase.LockConcept. The steal flag is forwarded unchanged.
    /// </summary>
    public virtual string TermbaseLockConcept(string cookie, int conceptID, bool steal)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("TermbaseDeleteConcept : Cookie:{0}, ConceptId:{1}, Steal:{2}", cookie, conceptID, steal);

        return _MtTermbase.LockConcept(cookie, conceptID, steal);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    /// <summary>
    /// Releases the lock on a concept, identified by id and the concept cookie passed in.
    /// </summary>
    public virtual void TermbaseUnlockConcept(string cookie, int conceptID, string conceptCookie)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("TermbaseUnlockConcept : Cookie:{0}, ConceptId:{1}, ConceptCookie:{2}", cookie, conceptID, conceptCookie);

        _MtTermbase.UnlockConcept(cookie, conceptID, conceptCookie);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    public virtual string TermbaseGetLockInfo(string cookie, int conceptID)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("TermbaseGetLockInfo : Cookie:{0}, ConceptId:{1}", cookie, conceptID);

        return _MtTermbase.GetLockInfo(cookie, conceptID);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    /// <summary>
    /// The isFromOnline flag picks the COM object: true uses _MtSearchCount.Search and false uses
    /// _MtTermbase.Search. Both receive identical arguments and fill the same three outputs.
    /// </summary>
    public virtual string TermbaseSearch(string cookie, string index, string query, int startingID, int maxhits, string sourceIndex,
      string targetIndex, bool ignoreFilter, bool isFromOnline, out int searchSpace, out string lastTerm, out int lastConceptID)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("TermbaseSearch : Cookie:{0}, Index:{1}, Query:{2}, StartingId:{3}, MaxHits:{4}, SourceIndex:{5}, TargetIndex:{6}, IgnoreFilter:{7}, IsFromOnline:{8}",
          cookie, index, query, startingID, maxhits, sourceIndex, targetIndex, ignoreFilter, isFromOnline);

        if (isFromOnline)
        {
          return _MtSearchCount.Search(cookie, index, query, startingID, maxhits, sourceIndex, targetIndex,
          ignoreFilter, out searchSpace, out lastTerm, out lastConceptID);
        }
        else
        {
          return _MtTermbase.Search(cookie, index, query, startingID, maxhits, sourceIndex,
          targetIndex, ignoreFilter, out searchSpace, out lastTerm, out lastConceptID);
        }
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    /// <summary>
    /// The int direction is cast straight to mtBrowseDirection with no range check. BrowseCentered
    /// below uses 1 for previous and 2 for next with this same cast.
    /// </summary>
    public virtual string TermbaseBrowse(string cookie, string index, string startTerm, int entryid, int direction, int maxhits)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("TermbaseBrowse : Cookie:{0}, Index:{1}, StartTerm:{2}, EntryId:{3}, Direction:{4}, MaxHits:{5}",
          cookie, index, startTerm, entryid, direction, maxhits);

        return _MtTermbase.Browse(cookie, index, startTerm, entryid, (mtBrowseDirection)direction, maxhits);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    public virtual string TermbaseBrowseEx(string cookie, string index, string startTerm, int entryid, int direction, int maxhits, string sourceIndex, string targetIndex, bool ignoreFilter)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("TermbaseBrowseEx : Cookie:{0}, Index:{1}, StartTerm:{2}, EntryId:{3}, Direction:{4}, MaxHits:{5}, SourceIndex:{6}, TargetIndex:{7}",
          cookie, index, startTerm, entryid, direction, maxhits, sourceIndex, targetIndex);

        // This is the same cast as TermbaseBrowse, with the source and target indexes and
        // ignoreFilter also forwarded.
        return _MtTermbase.BrowseEx(cookie, index, startTerm, entryid, (mtBrowseDirection)direction, maxhits, sourceIndex, targetIndex, ignoreFilter);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    /// <summary>
    /// Fetches the concept-id XML and turns it into an int array, while idCount comes straight from
    /// COM. For example,
    /// &lt;conceptids&gt;&lt;cid&gt;5&lt;/cid&gt;&lt;cid&gt;9&lt;/cid&gt;&lt;/conceptids&gt; yields
    /// [5, 9].
    /// </summary>
    public virtual int[] TermbaseGetConceptIDs(string cookie, int startingID, int count, out int idCount)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("TermbaseGetConceptIDs : Cookie:{0}, StartingId:{1}, Count:{2}", cookie, startingID, count);

        string xml = _MtTermbase.GetConceptIDs(cookie, startingID, count, out idCount);

        XmlDocument doc = new XmlDocument();
        // Malformed XML makes LoadXml throw XmlException. That is not an SEHException, so it is
        // rethrown unchanged.
        doc.LoadXml(xml);

        // The path is relative to the document node, so the root element must be named conceptids
        // for anything to match.
        XmlNodeList conceptIDNodes = doc.SelectNodes("conceptids/cid");
        // SelectNodes gives an empty list when nothing matches. That case yields a zero-length
        // array through the sizing below as well.
        if (conceptIDNodes == null)
          return new int[] { };

        int[] conceptIDs = new int[conceptIDNodes.Count];
        int index = 0;
        foreach (XmlNode node in conceptIDNodes)
        {
          // A cid whose text is not a valid int makes Convert.ToInt32 throw. That exception
          // escapes unwrapped and no partial array is returned.
          conceptIDs[index] = Convert.ToInt32(node.InnerText);
          index++;
        }
        return conceptIDs;
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    /// <summary>
    /// Returns the same COM XML that TermbaseGetConceptIDs parses, without converting it.
    /// </summary>
    public virtual string TermbaseGetConceptIDsXml(string cookie, int startingID, int count, out int idCount)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("TermbaseGetConceptIDsXml : Cookie:{0}, StartingId:{1}, Count:{2}", cookie, startingID, count);

        return _MtTermbase.GetConceptIDs(cookie, startingID, count, out idCount);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    public virtual bool TermbaseGetCatalog(string cookie)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("TermbaseGetCatalog : Cookie:{0}", cookie);

        return _MtTermbase.GetCatalog(cookie);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    /// <summary>
    /// The output string is filled by COM and logged after the call. TermbaseLanguagesWrite and
    /// TermbaseLanguagesRemove follow the same pattern.
    /// </summary>
    public virtual void TermbaseLanguagesRead(string cookie, out string languagesRead)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("TermbaseLanguagesRead : Cookie:{0}", cookie);

        _MtTermbase.LanguagesRead(cookie, out languagesRead);

        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("TermbaseLanguagesRead : LanguagesRead:{0}", languagesRead);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    public virtual void TermbaseLanguagesWrite(string cookie, out string languagesWrite)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("TermbaseLanguagesWrite : Cookie:{0}", cookie);

        _MtTermbase.LanguagesWrite(cookie, out languagesWrite);

        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("TermbaseLanguagesWrite : LanguagesWrite:{0}", languagesWrite);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    public virtual void TermbaseLanguagesRemove(string cookie, out string languagesRemove)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("TermbaseLanguagesRemove : Cookie:{0}", cookie);

        _MtTermbase.LanguagesRemove(cookie, out languagesRemove);

        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("TermbaseLanguagesRemove : LanguagesRemove:{0}", languagesRemove);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    /// <summary>
    /// The result is fetched before logging, and the return value passes through unchanged.
    /// </summary>
    public virtual bool TermbaseIsConceptPresent(string cookie, int conceptID)
    {
      try
      {
        bool result = _MtTermbase.IsConceptPresent(cookie, conceptID);

        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("TermbaseIsConceptPresent : Cookie:{0}, IsConceptPresent:{1}", cookie, conceptID);

        return result;
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    public virtual void TermbaseSetPublished(string cookie, bool published)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("TermbaseSetPublished : Cookie:{0}, Published:{1}", cookie, published);

        _MtTermbase.SetPublished(cookie, published);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    public virtual string TermbaseGetHomonyms(string cookie, string index, string source, string target)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("TermbaseGetHomonyms : Cookie:{0}, Index:{1}, Source:{2}, Target:{3}", cookie, index, source, target);

        return _MtTermbase.GetHomonyms(cookie, index, source, target);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    public virtual string TermbaseGetInconsistentHomonyms(string cookie, string index, string source, string target)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("TermbaseGetInconsistentHomonyms : Cookie:{0}, Index:{1}, Source:{2}, Target:{3}", cookie, index, source, target);

        return _MtTermbase.GetInconsistentHomonyms(cookie, index, source, target);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    /// <summary>
    /// The varHits object is handed to COM as given, with no conversion or validation on the
    /// managed side.
    /// </summary>
    public virtual string TermbaseContextBrowse(string cookie, object varHits, int conceptID)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("TermbaseContextBrowse : Cookie:{0}, ConceptID:{1}", cookie, conceptID);

        return _MtTermbase.ContextBrowse(cookie, varHits, conceptID);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    /// <summary>
    /// Checks a concept by id against a filter. TermbaseConceptFilterMatch does the same check on a
    /// concept text supplied by the caller.
    /// </summary>
    public virtual bool TermbaseConceptMatchesFilter(string cookie, int conceptID, int filterId, string source, string target)
    {
      try
      {
        bool result = _MtTermbase.ConceptMatchesFilter(cookie, conceptID, filterId, source, target);

        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("TermbaseConceptMatchesFilter : Cookie:{0}, ConceptID:{1}, FilterID:{2}, Source:{3}, Target:{4}",
          cookie, conceptID, filterId, source, target);

        return result;
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    public virtual string TermbaseGetLanguages(string cookie)
    {
      try
      {
        string result = _MtTermbase.GetLanguages(cookie);

        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("TermbaseContextBrowse : Cookie:{0}, Languages:{1}", cookie, result);

        return result;
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    public virtual int TermbaseIncompleteEntry(string cookie, string concept, bool import)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("TermbaseIncompleteEntry : Cookie:{0}, Import:{1}", cookie, import);

        return _MtTermbase.IncompleteEntry(cookie, concept, import);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    public virtual string TermbaseValidationSearch(string cookie, string option, int maxhits)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("TermbaseValidationSearch : Cookie:{0}, Option:{1}, MaxHits:{2}", cookie, option, maxhits);

        return _MtTermbase.ValidationSearch(cookie, option, maxhits);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    /// <summary>
    /// The index is typed as object and passed through as is. Only the other string and int
    /// arguments are formatted in the log.
    /// </summary>
    public virtual string TermbaseGetCrossLinkedConcept(string cookie, object index, string term, int currentConceptID)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("TermbaseGetCrossLinkedConcept : Cookie:{0}, Index:{1}, Term:{2}, CurrentConceptId:{3}",
          cookie, index, term, currentConceptID);

        return _MtTermbase.GetCrossLinkedConcept(cookie, index, term, currentConceptID);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    /// <summary>
    /// Works on concept text rather than an id, so the concept does not need to be stored in the
    /// termbase.
    /// </summary>
    public virtual bool TermbaseConceptFilterMatch(string cookie, string concept, int filterId, string source, string target)
    {
      try
      {
        bool result = _MtTermbase.ConceptFilterMatch(cookie, concept, filterId, source, target);

        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("TermbaseConceptFilterMatch : Cookie:{0}, FilterID:{1}, Source:{2}, Target:{3}, Matches:{4}",
          cookie, filterId, source, target, result);

        return result;
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    /// <summary>
    /// Returns the browse string and fills nextTerm, both from _MtTermbase.BrowseNext.
    /// </summary>
    public virtual string TermbaseBrowseNext(string cookie, string term, string index, out string nextTerm)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("TermbaseBrowseNext : Cookie:{0}, Term:{1}, Index:{2}", cookie, term, index);

        return _MtTermbase.BrowseNext(cookie, term, index, out nextTerm);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    public virtual string TermbaseBrowsePrevious(string cookie, string term, string index, out string prevTerm)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("TermbaseBrowsePrevious : Cookie:{0}, Term:{1}, Index:{2}", cookie, term, index);

        return _MtTermbase.BrowsePrevious(cookie, term, index, out prevTerm);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    /// <summary>
    /// Activates a filter for the cookie's session. TermbaseBrowseFiltered reads the active filter
    /// back through GetActiveFilter and filters only when the id is positive.
    /// </summary>
    public virtual void TermbaseActivateFilter(string cookie, int filterId)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("TermbaseActivateFilter : Cookie:{0}, FilterId:{1}", cookie, filterId);

        _MtTermbase.ActivateFilter(cookie, filterId);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    public virtual void TermbaseDeactivateFilter(string cookie, int filterId)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("TermbaseDeactivateFilter : Cookie:{0}, FilterId:{1}", cookie, filterId);

        _MtTermbase.DeactivateFilter(cookie, filterId);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    /// <summary>
    /// Goes to _MtTermbase.SearchNext, while the ExistTarget paging methods above use _MtSearchEx.
    /// </summary>
    public virtual string TermbaseSearchNext(string cookie, string query, string startTerm, int startConceptId, string index, int maxHits,
     string sourceIndex, string targetIndex, bool ignoreFilter, out string lastTerm, out int lastConceptID)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("TermbaseSearchNext : Cookie:{0}, Index:{1}, Query:{2}, StartingId:{3}, MaxHits:{4}, SourceIndex:{5}, TargetIndex:{6}, IgnoreFilter:{7}",
          cookie, index, query, startConceptId, maxHits, sourceIndex, targetIndex, ignoreFilter);

        return _MtTermbase.SearchNext(cookie, query, startTerm, startConceptId, index, maxHits, sourceIndex, targetIndex,
       ignoreFilter, out lastTerm, out lastConceptID);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    /// <summary>
    /// This mirrors TermbaseSearchNext through _MtTermbase.SearchPrevious.
    /// </summary>
    public virtual string TermbaseSearchPrevious(string cookie, string query, string startTerm, int startConceptId, string index, int maxHits,
     string sourceIndex, string targetIndex, bool ignoreFilter, out string lastTerm, out int lastConceptID)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("TermbaseSearchNext : Cookie:{0}, Index:{1}, Query:{2}, StartingId:{3}, MaxHits:{4}, SourceIndex:{5}, TargetIndex:{6}, IgnoreFilter:{7}",
          cookie, index, query, startConceptId, maxHits, sourceIndex, targetIndex, ignoreFilter);

        return _MtTermbase.SearchPrevious(cookie, query, startTerm, startConceptId, index, maxHits, sourceIndex, targetIndex,
       ignoreFilter, out lastTerm, out lastConceptID);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    /// <summary>
    /// Returns the result of _MtTermbase.BrowseUnique for the index, start term and hit limit.
    /// </summary>
    public virtual string TermbaseBrowseUnique(string cookie, string index, string startTerm, int maxHits)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("TermbaseBrowseUnique : Cookie:{0}, Index:{1}, StartTerm:{2}, MaxHits:{3}", cookie, index, startTerm, maxHits);

        return _MtTermbase.BrowseUnique(cookie, index, startTerm, maxHits);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    /// <summary>
    /// Returns the count from COM and logs it afterwards. TermbaseGetConceptRead and
    /// TermbaseGetConceptWrite follow the same pattern.
    /// </summary>
    public virtual int TermbaseGetEntryCount(string cookie)
    {
      try
      {
        int entryCount = _MtTermbase.GetEntryCount(cookie);

        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("TermbaseGetEntryCount : Cookie:{0}, EntryCount:{1}", cookie, entryCount);

        return entryCount;
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    public virtual int TermbaseGetConceptRead(string cookie)
    {
      try
      {
        int conceptRead = _MtTermbase.GetConceptRead(cookie);

        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("TermbaseGetConceptRead : Cookie:{0}, ConceptRead:{1}", cookie, conceptRead);

        return conceptRead;
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    public virtual int TermbaseGetConceptWrite(string cookie)
    {
      try
      {
        int conceptWrite = _MtTermbase.GetConceptWrite(cookie);

        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("TermbaseGetConceptWrite : Cookie:{0}, ConceptWrite:{1}", cookie, conceptWrite);

        return conceptWrite;
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    public virtual string TermbaseGetEntryClassesUnknown(string cookie)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("TermbaseGetEntryClassesUnknown : Cookie:{0}", cookie);

        return _MtTermbase.GetEntryClassesUnknown(cookie);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    /// <summary>
    /// Returns the COM string and fills filterId. TermbaseBrowseFiltered treats any filterId above
    /// zero as an active filter.
    /// </summary>
    public virtual string TermbaseGetActiveFilter(string cookie, out int filterId)
    {
      try
      {
        string result = _MtTermbase.GetActiveFilter(cookie, out filterId);

        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("TermbaseGetActiveFilter : Cookie:{0}, FilterId:{1}", cookie, filterId);

        return result;
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    public virtual string TermbaseFindTerms(string cookie, string index, string sentence, int maxHits)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("TermbaseFindTerms : Cookie:{0}, Index:{1}, Sentence:{2}, MaxHits:{3}", cookie, index, sentence, maxHits);

        return _MtTermbase.FindTerms(cookie, index, sentence, maxHits);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    public virtual bool TermbaseExistNonSystemObjects(string cookie)
    {
      try
      {
        bool result = _MtTermbase.ExistNonSystemObjects(cookie);

        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("TermbaseExistNonSystemObjects : Cookie:{0}, Result:{1}", cookie, result);

        return result;
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    /// <summary>
    /// The direction is cast to mtBrowseDirection as in TermbaseBrowse, and hits is forwarded as
    /// the hit limit.
    /// </summary>
    public virtual string TermbaseConceptBrowse(string cookie, string index, int conceptID, int direction, int hits)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("TermbaseConceptBrowse : Cookie:{0}, Index:{1}, ConceptID:{2}, Direction:{3}, MaxHits:{4}",
          cookie, index, conceptID, direction, hits);

        return _MtTermbase.ConceptBrowse(cookie, index, conceptID, (mtBrowseDirection)direction, hits);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    public virtual bool TermbaseIsConceptComplete(string cookie, int conceptID)
    {
      try
      {
        bool result = _MtTermbase.IsConceptComplete(cookie, conceptID);

        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("TermbaseIsConceptComplete : Cookie:{0}, ConceptID:{1}, IsConceptComplete:{2}", cookie, conceptID, result);

        return result;
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    public virtual string TermbaseGetConceptLocks(string cookie)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("TermbaseGetConceptLocks : Cookie:{0}", cookie);

        return _MtTermbase.GetConceptLocks(cookie);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    /// <summary>
    /// Breaks the lock on one concept by id.
    /// </summary>
    public virtual void TermbaseBreakLock(string cookie, int conceptID)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("TermbaseBreakLock : Cookie:{0}, ConceptID:{1}", cookie, conceptID);

        _MtTermbase.BreakLock(cookie, conceptID);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    public virtual void TermbaseChangeNameAndDefinition(string cookie, string name, string description)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("TermbaseChangeNameAndDefinition : Cookie:{0}, Name:{1}", cookie, name);

        _MtTermbase.ChangeNameAndDefinition(cookie, name, description);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    public virtual string GetTermbaseEntryClasses(string cookie)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("GetTermbaseEntryClasses : Cookie:{0}", cookie);

        return _MtTermbase.GetTermbaseEntryClasses(cookie);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    public virtual void TermbaseChangeEntryClasses(string cookie, string entryClassesXML)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("TermbaseChangeEntryClasses : Cookie:{0}", cookie);

        _MtTermbase.ChangeEntryClasses(cookie, entryClassesXML);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    /// <summary>
    /// Returns the COM string and fills entryClassID, which is logged after the call.
    /// </summary>
    public virtual string TermbaseGetDefaultEntryClass(string cookie, out int entryClassID)
    {
      try
      {
        string result = _MtTermbase.GetDefaultEntryClass(cookie, out entryClassID);

        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("TermbaseGetDefaultEntryClass : Cookie:{0}, EntryClassID:{1}", cookie, entryClassID);

        return result;
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    /// <summary>
    /// This method and the five capability checks after it ignore the cookie, never call COM and
    /// always return true. They have no try block because nothing in them can throw.
    /// </summary>
    public virtual bool TermbaseHasAnyWriteRights(string cookie)
    {
      //no check needed for local connections
      return true;
    }

    public virtual bool TermbaseCanDeleteEntry(string cookie)
    {
      //no check needed for local connections
      return true;
    }

    public virtual bool TermbaseCanCopyEntry(string cookie)
    {
      //no check needed for local connections
      return true;
    }

    public virtual bool TermbaseCanMergeEntry(string cookie)
    {
      //no check needed for local connections
      return true;
    }

    public virtual bool TermbaseCanBatchOperations(string cookie)
    {
      //no check needed for local connections
      return true;
    }

    public virtual bool TermbaseCanChangeEntryClass(string cookie)
    {
      //no check needed for local connections
      return true;
    }

    /// <summary>
    /// The next id is produced by COM into the out parameter and logged afterwards.
    /// </summary>
    public virtual void TermbaseGetNextConceptID(string cookie, out int conceptID)
    {
      try
      {
        _MtTermbase.GetNextConceptID(cookie, out conceptID);
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("TermbaseGetNextConceptID : Cookie:{0}, ConceptId:{1}", cookie, conceptID);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }

    }

    public virtual void TermbaseDeleteMultimedia(string cookie, int conceptID)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("TermbaseDeleteMultimedia : Cookie:{0}, ConceptId:{1}", cookie, conceptID);

        _MtTermbase.DeleteMultimedia(cookie, conceptID);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    /// <summary>
    /// The concept text goes to COM unlogged, and the returned string is passed back unchanged.
    /// </summary>
    public virtual string TermbaseApplyWriteSecurity(string cookie, string concept)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("TermbaseApplyWriteSecurity : Cookie:{0}", cookie);

        return _MtTermbase.ApplyWriteSecurity(cookie, concept);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    /// <summary>
    /// Returns the term count for one index, logging index and count after the call.
    /// </summary>
    public virtual int TermbaseGetTermCount(string cookie, string index)
    {
      try
      {
        int result = _MtTermbase.GetTermCount(cookie, index);

        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("TermbaseGetTermCount : Cookie:{0}, Index:{1}, Count:{2}", cookie, index, result);

        return result;
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    public virtual string GetTermbaseFullPath(string cookie)
    {
      try
      {
        string path = _MtTermbase.GetTermbaseFullPath(cookie);

        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("GetTermbaseFullPath : Cookie:{0}, FullPath:{1}", cookie, path);

        return path;
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    public virtual bool TermbaseIsReadOnly(string cookie)
    {
      try
      {
        bool readonlyFlag = _MtTermbase.IsReadOnly(cookie);

        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("TermbaseIsReadOnly : Cookie:{0}, ReadOnly:{1}", cookie, readonlyFlag);

        return readonlyFlag;
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    /// <summary>
    /// The change date is returned as the raw int from COM, and no conversion to DateTime happens
    /// here.
    /// </summary>
    public virtual int TermbaseGetChangeDate(string cookie)
    {
      try
      {
        int result = _MtTermbase.GetChangeDate(cookie);

        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("TermbaseGetChangeDate : Cookie:{0}, ChangeDate:{1}", cookie, result);

        return result;
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    /// <summary>
    /// Both flags are filled by one COM call and logged together.
    /// </summary>
    public virtual void TermbaseGetCanImportExport(string cookie, out bool canImport, out bool canExport)
    {
      try
      {
        _MtTermbase.GetCanImportExport(cookie, out canImport, out canExport);

        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("TermbaseGetCanImportExport : Cookie:{0}, CanImport:{1}, CanExport:{2}", cookie, canImport, canExport);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    public virtual void TermbaseGetMustUseInputModel(string cookie, out bool mustUseInputModel)
    {
      try
      {
        _MtTermbase.GetMustUseInputModel(cookie, out mustUseInputModel);

        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("TermbaseGetMustUseInputModel : Cookie:{0}, MustUseInputModel:{1}", cookie, mustUseInputModel);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    public virtual string TermbaseGetSearchStatistics(string cookie)
    {
      try
      {
        string result = _MtTermbase.GetSearchStatistics(cookie);

        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("TermbaseGetSearchStatistics : Cookie:{0}, SearchStatistics:{1}", cookie, result);

        return result;
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    /// <summary>
    /// The DateTime is forwarded as is. It is logged with its default string format.
    /// </summary>
    public virtual void TermbaseResetSearchStatistics(string cookie, DateTime removeBefore)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("TermbaseResetSearchStatistics : Cookie:{0}, RemoveBefore:{1}", cookie, removeBefore);

        _MtTermbase.ResetSearchStatistics(cookie, removeBefore);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    /// <summary>
    /// The expiry date comes back as a raw int from COM, in the same form as TermbaseGetChangeDate.
    /// </summary>
    public virtual int TermbaseGetExpiryDate(string cookie)
    {
      try
      {
        int expirydate = _MtTermbase.GetExpiryDate(cookie);

        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("TermbaseResetSearchStatistics : Cookie:{0}, ExpiryDate:{1}", cookie, expirydate);

        return expirydate;
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    /// <summary>
    /// When fullForm is set, the full-form COM call receives every argument. Otherwise the plain
    /// GetConcept call is made, which has no parameter for activeCatalogueObjectId, so that value
    /// is ignored, and the result then goes through
    /// InlineConnectorUtilities.getReplaceOutEntryTags.
    /// </summary>
    public virtual string TermbaseGetConceptX(string cookie, int conceptID, int userID, bool fromExport, bool fromOnline, int activeCatalogueObjectId, bool fullForm)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("TermbaseGetConceptX : Cookie:{0}, ConceptID:{1}, UserID:{2}, FromExport:{3}, FromOnline:{4}, ActiveCatalogueObjectId:{5}, FullForm:{6}",
          cookie, conceptID, userID, fromExport, fromOnline, activeCatalogueObjectId, fullForm);

        string concept;
        if (fullForm)
        {
          concept = _MtTermbase.GetConceptFullForm(cookie, conceptID, userID, fromExport, fromOnline, activeCatalogueObjectId, fullForm);
        }
        else
        {
          concept = _MtTermbase.GetConcept(cookie, conceptID, userID, fromExport, fromOnline);

          //remove the entitytags
          concept = InlineConnectorUtilities.getReplaceOutEntryTags(concept);
        }

        return concept;
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    public virtual void TermbaseResetConnectionMode(string cookie)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("TermbaseResetConnectionMode : Cookie:{0}", cookie);

        _MtTermbase.ResetConnectionMode(cookie);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    public virtual void TermbaseExtractTermbaseToFile(string cookie, string filePath)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("TermbaseExtractTermbaseToFile : Cookie:{0}, FilePath:{1}", cookie, filePath);

        // Adds Environment.MachineName as the third argument, the same value that
        // ServerAddTermbaseFromFile passes.
        _MtTermbase.ExtractTermbaseToFile(cookie, filePath, System.Environment.MachineName);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    /// <summary>
    /// merges 2 termbase entries from the same termbase, the actual merge method is in MtCommon
    /// </summary>
    /// <param name="cookie"></param>
    /// <param name="userName"></param>
    /// <param name="content"></param>
    /// <param name="entryId">this is the id of the entry to merge in</param>
    /// <returns></returns>
    public virtual string TermbaseMergeEntries(string cookie, string userName, string content, int entryId)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("TermbaseMergeEntries : Cookie:{0}, UserName:{1}, EntryId:{2}", cookie, userName, entryId);

        // The target entry is read with userID -1 and both export and online flags false. Its
        // entry tags are stripped through _MtCommon before merging, so MergeEntries receives the
        // same stripped form that TermbaseGetConceptX produces for non-full-form reads.
        string mergeTo = _MtCommon.ReplaceOutEntryTags(TermbaseGetConcept(cookie, entryId, -1, false, false));

        // The schema must be set before MergeEntries runs. It is stored on the connector-wide
        // _MtCommon, so it remains set for later calls on this connector.
        _MtCommon.SetSchema(TermbaseInnerSchema(cookie));

        return _MtCommon.MergeEntries(userName, content, mergeTo);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    /// <summary>
    /// Builds a browse list and then, when the session has an active filter, keeps only the hits
    /// whose concepts pass it. Direction 0 with a positive entryId and a start term produces a list
    /// centred on that entry. Any other call uses a normal browse, with direction 0 treated as 2.
    /// </summary>
    public virtual string TermbaseBrowseFiltered(string cookie, string source, string target, string startTerm, int entryId, int direction, int maxHits)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("TermbaseBrowseFiltered : Cookie:{0}, Source:{1}, Target:{2}, StartTerm:{3}, EntryId:{4}, Direction:{5}, MaxHits:{6}",
          cookie, source, target, startTerm, entryId, direction, maxHits);

        string xml;
        // For example, direction 0, entryId 42 and startTerm "abc" go to BrowseCentered. Direction
        // 0 with entryId 0 falls through to the normal browse.
        if (direction == 0 && entryId > 0 && !string.IsNullOrEmpty(startTerm))
        {
          xml = BrowseCentered(cookie, source, startTerm, entryId, maxHits);
        }
        else
        {
          // A direction of 0 has no meaning for the COM browse here, so it is mapped to 2, the
          // value BrowseCentered uses for forward browsing.
          if (direction == 0)
            direction = 2;
          xml = _MtTermbase.Browse(cookie, source, startTerm, entryId, (mtBrowseDirection)direction, maxHits);
        }

        int filterid = -1;
        // filterid starts at -1 and is overwritten by COM. Only a value above zero triggers the
        // per-hit filtering below, so 0 or a negative id returns the browse XML unchanged.
        _MtTermbase.GetActiveFilter(cookie, out filterid);
        if (filterid > 0)
        {
          // A new MtCommon is used for filtering, so the schema and filter set here never touch
          // the shared _MtCommon that TermbaseMergeEntries uses.
          MtCommon common = new MtCommon();
          common.SetSchema(_MtTermbase.InnerSchema(cookie));
          // The filter definition is read as a catalog object, with userActingID 0 and the active
          // filter id as the object id.
          string filter = _MtCatalogServer.GetObjectXMLRepresentation(cookie, 0, filterid);
          common.SetFilter(filter, source, target);

          XmlDocument xmlDoc = new XmlDocument();
          xmlDoc.LoadXml(xml);
          // GetElementsByTagName matches hit elements at any depth, so the exact nesting of the
          // browse XML does not matter.
          XmlNodeList nodes = xmlDoc.GetElementsByTagName("hit");
          XmlDocument newBrowseDoc = new XmlDocument();
          XmlNode hits = newBrowseDoc.CreateNode(XmlNodeType.Element, "hits", "");
          foreach (XmlNode node in nodes)
          {
            try
            {
              // A hit without a concept child makes conceptNode null, and the next line then
              // throws. The empty catch below drops that hit.
              XmlNode conceptNode = node.SelectSingleNode("concept");
              int itemId = int.Parse(conceptNode.InnerText);

              // need to fetch out the concept
              string concept = _MtTermbase.GetConcept(cookie, itemId, -1, false, true);

              // apply the filter
              if (common.ApplyFilter(concept))
                hits.AppendChild(newBrowseDoc.ImportNode(node, true));
            }
            catch (Exception) { }
          }

          // The filtered result always has the shape hitlist > hits > hit. It is rebuilt from
          // scratch, so any other elements of the original browse XML are not kept.
          XmlNode hitList = newBrowseDoc.CreateNode(XmlNodeType.Element, "hitlist", "");
          hitList.AppendChild(hits);
          xml = hitList.OuterXml;
        }
        return xml;
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }
    /// <summary>
    /// Calls the full-form COM method directly. Unlike TermbaseGetConceptX, it never strips entry
    /// tags and does not branch on fullForm.
    /// </summary>
    public virtual string TermbaseGetConceptFullForm(string cookie, int conceptID, int userID, bool fromExport, bool fromOnline, int activeCatalogueObjectId, bool fullForm)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("TermbaseGetConceptFullForm : Cookie:{0}, ConceptID:{1}, UserID:{2}, FromExport:{3}, FromOnline:{4}, ActiveCatalogueObjectId:{5}, FullForm:{6}",
               cookie, conceptID, userID, fromExport, fromOnline, activeCatalogueObjectId, fullForm);

        return _MtTermbase.GetConceptFullForm(cookie, conceptID, userID, fromExport, fromOnline, activeCatalogueObjectId, fullForm);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }
    #endregion

    /// <summary>
    /// Starts encryption for the cookie's termbase. This and the three encryption methods after it
    /// all forward to _MtUtility.
    /// </summary>
    public virtual void PrepareEncryption(string cookie)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("PrepareEncryption : Cookie:{0}", cookie);

        _MtUtility.PrepareEncryption(cookie);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    /// <summary>
    /// Returns the COM string and fills encryptedConcepts and lastUsedConceptID. The method starts
    /// from startingConcept.
    /// </summary>
    public virtual string EncryptConcepts(string cookie, int startingConcept, out int encryptedConcepts, out int lastUsedConceptID)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("EncryptConcepts : Cookie:{0}, StartingConcept:{1}", cookie, startingConcept);

        return _MtUtility.EncryptConcepts(cookie, startingConcept, out encryptedConcepts, out lastUsedConceptID);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    /// <summary>
    /// Forwards the readOnly flag and the expiryDate int to _MtUtility.ValidateEncryption.
    /// </summary>
    public virtual void ValidateEncryption(string cookie, bool readOnly, int expiryDate)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("ValidateEncryption : Cookie:{0}, ReadOnly:{1}, ExpiryDate:{2}", cookie, readOnly, expiryDate);

        _MtUtility.ValidateEncryption(cookie, readOnly, expiryDate);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    /// <summary>
    /// While performing encryption the main encryption process can be thought as transactional
    /// when something goes wrong during the process, it can be easily rolled back
    /// </summary>
    /// <param name="cookie"></param>
    public virtual void CancelEncryption(string cookie)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("CancelEncryption : Cookie:{0}", cookie);

        _MtUtility.CancelEncryption(cookie);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    /// <summary>
    /// The index comparison sits outside the try, so a null sourceIndex throws
    /// NullReferenceException before any error handling. When both indexes are equal, targetIndex
    /// is replaced with null before rendering, which is done by the ConceptList.Instance singleton.
    /// </summary>
    public virtual string GetConceptHTML(string cookie, int conceptID, int layoutID, string sourceIndex, string targetIndex,
      string virtualPath, string fullTextSearchString, bool forEditing, string xrefUrl, string entryName, out string multimediaId, string termbaseEntryClasses)
    {
      if (Logger.IsDebugEnabled)
        Logger.DebugFormat("GetConceptHTML : Cookie:{0}, conceptId:{1}", cookie, conceptID);

      if (sourceIndex.Equals(targetIndex))
        targetIndex = null;
      try
      {
        return ConceptList.Instance.getConcept(cookie, conceptID, layoutID, sourceIndex, targetIndex, virtualPath, fullTextSearchString, forEditing, xrefUrl, entryName, out multimediaId, termbaseEntryClasses);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    /// <summary>
    /// This variant takes concept XML instead of an id and has no multimediaId output. The index
    /// comparison is inside the try, although a NullReferenceException from it is still rethrown
    /// unwrapped because it is not an SEHException.
    /// </summary>
    public virtual string GetConceptHTMLX(string cookie, string concept, int layoutID, string sourceIndex, string targetIndex,
      string virtualPath, string fullTextSearchString, bool forEditing, string xrefUrl, string entryName, string termbaseEntryClasses = "")
    {
      if (Logger.IsDebugEnabled)
        Logger.DebugFormat("GetConceptHTMLX : Cookie:{0}, conceptId:{1}", cookie, concept);

      try
      {
        if (sourceIndex.Equals(targetIndex))
          targetIndex = null;
        return ConceptList.Instance.getConcept(cookie, concept, layoutID, sourceIndex, targetIndex, virtualPath, fullTextSearchString, forEditing, xrefUrl, entryName, termbaseEntryClasses);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    /// <summary>
    /// Reads the layout object's XML with userActingID -1 and hands it to
    /// InlineConnectorUtilities.getCSS together with the cookie and id.
    /// </summary>
    public virtual string GetConceptCSS(string cookie, int objectID)
    {
      if (Logger.IsDebugEnabled)
        Logger.DebugFormat("GetConceptCSS : Cookie:{0}, ObjectId:{1}", cookie, objectID);

      try
      {
        string objectXml = _MtCatalogServer.GetObjectXMLRepresentation(cookie, -1, objectID);
        return InlineConnectorUtilities.getCSS(cookie, objectID, objectXml);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    /// <summary>
    /// This is the same flow as GetConceptCSS, using InlineConnectorUtilities.getCSSX.
    /// </summary>
    public virtual string GetConceptCSSX(string cookie, int objectID)
    {
      if (Logger.IsDebugEnabled)
        Logger.DebugFormat("GetConceptCSSX : Cookie:{0}, ObjectId:{1}", cookie, objectID);

      try
      {
        string objectXml = _MtCatalogServer.GetObjectXMLRepresentation(cookie, -1, objectID);
        return InlineConnectorUtilities.getCSSX(cookie, objectID, objectXml);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    public virtual string GetInconsistencyXML(string cookie, string termbaseName, string term, int duplicateFilterId)
    {
      try
      {
        if (Logger.IsDebugEnabled)
          Logger.DebugFormat("GetInconsistencyXML : Cookie:{0}, TermbaseName:{1}, Term:{2}, duplicateFilterId:{3}",
          cookie, termbaseName, term, duplicateFilterId);

        // A new InconsistencyLayout is created for each call and given the connector's shared
        // search, catalog and termbase objects. No layout state carries over between calls.
        InconsistencyLayout inconsistencyLayout = new InconsistencyLayout(_MultiTermSearch, _MtCatalogServer, _MtTermbase);
        return inconsistencyLayout.GenerateLayout(cookie, termbaseName, term, duplicateFilterId);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    #region External Jobs
    /// <summary>
    /// This is NotImplemented
    /// They Should be performed by the HTTPConnector
    /// </summary>

    public virtual void JobAbort(string userCookie, string jobId)
    {
      throw new NotImplementedException(LocalOperationInvalid);
    }

    /// <summary>
    /// Like JobAbort above, every job method in this region throws NotImplementedException with
    /// LocalOperationInvalid and never calls COM.
    /// </summary>
    public virtual string JobCreate(string termbaseCookie, int jobType, int catalogueId, int uid, string initData)
    {
      throw new NotImplementedException(LocalOperationInvalid);
    }

    public virtual void JobDelete(string userCookie, string jobId)
    {
      throw new NotImplementedException(LocalOperationInvalid);
    }

    public virtual void JobInputFileReady(string termbaseCookie, string jobId)
    {
      throw new NotImplementedException(LocalOperationInvalid);
    }

    public virtual string JobGetAllJobs(string userCookie)
    {
      throw new NotImplementedException(LocalOperationInvalid);
    }

    public virtual string JobGetUserJobs(string userCookie)
    {
      throw new NotImplementedException(LocalOperationInvalid);
    }

    public virtual string JobGetStatus(string userCookie, string jobId)
    {
      throw new NotImplementedException(LocalOperationInvalid);
    }

    public virtual void JobKeepAlive(string termbaseCookie, string jobId, int progress)
    {
      throw new NotImplementedException(LocalOperationInvalid);
    }

    public virtual bool JobSetError(string userCookie, string jobId, string statusXML)
    {
      throw new NotImplementedException(LocalOperationInvalid);
    }

    public virtual string JobGetOutputFilePathforExport(string jobId)
    {
      throw new NotImplementedException(LocalOperationInvalid);
    }

    public virtual string JobsGetFolderLocation()
    {
      throw new NotImplementedException(LocalOperationInvalid);
    }
    #endregion

    #region Clean Resources


    /// <summary>
    /// multi tap search, launch all the search across the terbase simultaneously
    /// use MultiSearch manager to handle the searches
    /// </summary>
    /// <param name="termbasesParams"></param>
    /// <param name="_MultiTermSearchParams"></param>
    /// <param name="searchInfo"></param>
    /// <returns></returns>
    public virtual HitTerm[] Multisearch(TermbaseSearchParams[] termbasesParams, MultiTermSearchParams[] _MultiTermSearchParams, out SearchInfo[] searchInfo)
    {
      try
      {
        Logger.Debug("Multisearch");

        ISearchInfo[] temp;
        // Only the first MultiTermSearchParams element is forwarded, and any extra elements are
        // ignored. An empty array throws IndexOutOfRangeException, which is rethrown unwrapped.
        IHitTerm[] szHitTerm = _MultiTermSearch.Multisearch(termbasesParams, _MultiTermSearchParams[0], out temp);
        
        // The interface-typed results are converted to concrete HitTerm and SearchInfo arrays by
        // GetReturnsValues.
        return  GetReturnsValues(szHitTerm, temp, out searchInfo);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    /// <summary>
    /// Fetches the next set of min hits for a given search
    /// This methods should be used only after the intial multi search call has been made
    /// </summary>
    /// <param name="termbasesParams"></param>
    /// <param name="_MultiTermSearchParams"></param>
    /// <param name="searchInfo"></param>
    /// <returns></returns>
    public virtual HitTerm[] MultisearchNext(TermbaseSearchParams[] termbasesParams, MultiTermSearchParams[] _MultiTermSearchParams, out SearchInfo[] searchInfo)
    {
      try
      {
        Logger.Debug("MultisearchNext");

        ISearchInfo[] temp;
        // Uses the same _MultiTermSearch instance as Multisearch, and takes only the first params
        // element, as Multisearch does.
        IHitTerm[] szHitTerm = _MultiTermSearch.MultisearchNext(termbasesParams, _MultiTermSearchParams[0], out temp);

        return GetReturnsValues(szHitTerm, temp, out searchInfo);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    /// <summary>
    /// Fetches the Previous set of min hits matching the input parameters
    /// This methods should be used only after the intial multi search call has been made
    /// </summary>
    /// <param name="termbasesParams"></param>
    /// <param name="_MultiTermSearchParams"></param>
    /// <param name="searchInfo"></param>
    /// <returns></returns>
    public virtual HitTerm[] MultisearchPrev(TermbaseSearchParams[] termbasesParams, MultiTermSearchParams[] _MultiTermSearchParams, out SearchInfo[] searchInfo)
    {
      try
      {
        Logger.Debug("MultisearchPrev");

        ISearchInfo[] temp;
        // This mirrors MultisearchNext through _MultiTermSearch.MultisearchPrev.
        IHitTerm[] szHitTerm = _MultiTermSearch.MultisearchPrev(termbasesParams, _MultiTermSearchParams[0], out temp);

        return GetReturnsValues(szHitTerm, temp, out searchInfo);
      }
      catch (Exception ex)
      {
        if (LogFatalException(ex)) throw GetSafeException(ex);
        throw;
      }
    }

    /// <summary>
    /// Converts interface arrays to concrete arrays by copying them through an ArrayList. Every
    /// element must actually be a SearchInfo or a HitTerm. Otherwise ToArray throws
    /// InvalidCastException.
    /// </summary>
    private static HitTerm[] GetReturnsValues(IHitTerm[] terms, ISearchInfo[] info, out SearchInfo[] searchInfo)
    {
      ArrayList arr = new ArrayList();
      // A null info array makes AddRange throw ArgumentNullException, which the calling
      // Multisearch method then rethrows.
      arr.AddRange(info); //searchinfo
      searchInfo = (SearchInfo[])arr.ToArray(typeof (SearchInfo));
      // The list is cleared so the same ArrayList can be reused for the hits without mixing in the
      // search-info elements.
      arr.Clear();
      // A null terms array yields an empty HitTerm array rather than null. For example, null terms
      // with two info entries return zero hits and two SearchInfo objects.
      if (terms != null)
        arr.AddRange(terms); //hits    

      return (HitTerm[])arr.ToArray(typeof (HitTerm));
    }

    #endregion

    #region Helper functions for browse centered

    /// <summary>
    /// Builds a list centred on one entry: earlier hits, then a synthetic hit for the entry itself,
    /// then later hits. The total aims at Maxhits, and when one side comes up short, its unused
    /// quota moves to the other side.
    /// </summary>
    private string BrowseCentered(string cookie, string Source, string Startingpoint, int entryId, int Maxhits)
    {
      const int _prev = 1;
      const int _next = 2;

      // Requests below 10 are raised to 10, so even Maxhits 1 fetches up to nine neighbours.
      if (Maxhits < 10)
        Maxhits = 10;

      int prevMaxHits;
      int nextMaxHits;

      // try for half on each side
      if (Maxhits % 2 > 0) // odd number of maxhits
      {
        // The synthetic current hit takes one slot. With Maxhits 11, the split is 5 previous, 5
        // next and 1 current. With Maxhits 10, it is 5 previous, 4 next and 1 current.
        prevMaxHits = Maxhits / 2;
        nextMaxHits = prevMaxHits;
      }
      else // even number of maxhits
      {
        prevMaxHits = Maxhits / 2;
        nextMaxHits = prevMaxHits - 1;
      }

      // Direction 1 browses backwards from the start term and entry.
      XmlNodeList prevHits = GetBrowseNodeList(cookie, Source, Startingpoint, entryId, _prev, prevMaxHits);
      bool alreadyAdjusted = false;
      // If the backward browse falls short, the missing slots move forward. For example, with 5
      // previous and 4 next planned, 3 previous hits raise the next quota to 4 + 5 - 3 = 6, giving
      // 3 + 1 + 6 = 10.
      if (prevHits.Count < prevMaxHits) // not enough nodes, get some more next
      {
        nextMaxHits = nextMaxHits + prevMaxHits - prevHits.Count;
        alreadyAdjusted = true;
      }
      // Direction 2 browses forwards, using the possibly enlarged nextMaxHits.
      XmlNodeList nextHits = GetBrowseNodeList(cookie, Source, Startingpoint, entryId, _next, nextMaxHits);

      // A forward shortfall is moved backwards only if the backward side was full at first. When
      // both sides are short, the list simply comes back smaller than Maxhits.
      if (nextHits.Count < nextMaxHits && !alreadyAdjusted)
      {
        // For example, with 5 previous and 4 next planned, 2 next hits raise the previous quota to
        // 5 + 4 - 2 = 7. The backward browse is then repeated with that larger limit.
        prevMaxHits = prevMaxHits + nextMaxHits - nextHits.Count;
        prevHits = GetBrowseNodeList(cookie, Source, Startingpoint, entryId, _prev, prevMaxHits);
      }

      return BuildBrowseXML(prevHits, nextHits, Startingpoint, entryId);
    }

    /// <summary>
    /// Assembles hitlist &gt; hits with the previous hits, then the current entry, then the next
    /// hits, in the order each browse returned them.
    /// </summary>
    private string BuildBrowseXML(XmlNodeList prevHits, XmlNodeList nextHits, string entry, int entryId)
    {
      XmlDocument newBrowseDoc = new XmlDocument();
      XmlNode currentHit = CreateCurrentHit(newBrowseDoc, entry, entryId);

      XmlNode hits = newBrowseDoc.CreateNode(XmlNodeType.Element, "hits", "");
      XmlNode hitList = newBrowseDoc.CreateNode(XmlNodeType.Element, "hitlist", "");
      foreach (XmlNode prevHit in prevHits)
      {
        // The nodes belong to the XmlDocument created in GetBrowseNodeList. ImportNode copies each
        // one into newBrowseDoc, because appending a node from another document throws
        // ArgumentException.
        hits.AppendChild(newBrowseDoc.ImportNode(prevHit, true));
      }

      hits.AppendChild(currentHit);

      foreach (XmlNode nextHit in nextHits)
      {
        hits.AppendChild(newBrowseDoc.ImportNode(nextHit, true));
      }

      hitList.AppendChild(hits);
      return hitList.OuterXml;
    }

    /// <summary>
    /// Runs one COM browse and returns every hit element of the parsed result. The list's nodes
    /// keep their owning document alive for as long as the list is in use.
    /// </summary>
    private XmlNodeList GetBrowseNodeList(string cookie, string Source, string Startingpoint, int EntryId, int Direction, int MaxHits)
    {
      string xml = _MtTermbase.Browse(cookie, Source, Startingpoint, EntryId, (mtBrowseDirection)Direction, MaxHits);
      XmlDocument doc = new XmlDocument();
      doc.LoadXml(xml);
      return doc.GetElementsByTagName("hit");
    }

    /// <summary>
    /// Builds a hit element holding a term child and then a concept child for the centre entry.
    /// TermbaseBrowseFiltered looks the concept child up by name, so the order of the two children
    /// does not affect filtering.
    /// </summary>
    private XmlNode CreateCurrentHit(XmlDocument newBrowseDoc, string entry, int entryId)
    {
      XmlNode hit = newBrowseDoc.CreateNode(XmlNodeType.Element, "hit", "");

      XmlNode cid = newBrowseDoc.CreateNode(XmlNodeType.Element, "concept", "");
      XmlNode cidText = newBrowseDoc.CreateTextNode(entryId.ToString());
      cid.AppendChild(cidText);

      XmlNode term = newBrowseDoc.CreateNode(XmlNodeType.Element, "term", "");
      XmlNode termText = newBrowseDoc.CreateTextNode(entry);
      term.AppendChild(termText);

      hit.AppendChild(term);
      hit.AppendChild(cid);
      return hit;
    }

    #endregion

    #endregion

    #region Utility methods for logging and disposing

    /// <summary>
    /// The logger is fetched lazily by runtime type, so a derived connector logs under its own
    /// class name.
    /// </summary>
    protected ILog Logger
    {
      get
      {
        return _Logger ?? (_Logger = LogManager.GetLogger(GetType()));
      }
    }
    
    /// <summary>
    /// Returns true only for SEHException, after logging it at error level with the exception
    /// attached. All other exceptions are left unlogged here for the caller's bare rethrow.
    /// </summary>
    protected bool LogFatalException(Exception ex)
    {
      if (ex is SEHException)
      {
        Logger.Error("SEH Exception : " + ex.Message, ex);
        return true;
      }
      return false;
    }

    /// <summary>
    /// Wraps the exception in an InvalidOperationException with the same message and the original
    /// as InnerException, so callers see a managed exception type in place of the native one.
    /// </summary>
    protected static InvalidOperationException GetSafeException(Exception ex)
    {
      return new InvalidOperationException(ex.Message, ex);
    }
    #endregion

    #region IDisposable Members
    /// <summary>
    /// Releases the search helper first, since it was built from three of the COM objects, and then
    /// the COM objects, ending with _MtServer. Each one goes through CleanCOM.NAR. The fields are
    /// not set to null afterwards.
    /// </summary>
    public void Dispose()
    {
      CleanCOM.NAR(_MultiTermSearch);
      CleanCOM.NAR(_MtSearchCount);
      CleanCOM.NAR(_MtCommon);
      CleanCOM.NAR(_MtUtility);
      CleanCOM.NAR(_MtSearchEx);
      CleanCOM.NAR(_MtTermbase);
      CleanCOM.NAR(_MtCatalogServer);
      CleanCOM.NAR(_MtServer);
    }
    #endregion
  }
}
