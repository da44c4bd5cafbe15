/*
 * Exposes a termbase through a base class whose subclasses supply its data-access object via
 * GetTermbaseDal, which every concrete operation calls again for each request. Reads mostly pass
 * straight through to that object. Catalog writes first check name and description limits and, for
 * several of them, the read-only flag from the access info, then throw ArgumentException or
 * TermbaseException on failure. GetStatistics builds one summary from these same calls. Plain data
 * holders, the exception type and a debug-logging helper that reads the caller from the stack sit
 * alongside.
 */
using Garletor.MultiTerm.Core.Entities;
using Garletor.MultiTerm.Core.Utilities;
using Garletor.MultiTerm.Core.XmlProcessor;
using Garletor.MultiTerm.Kernel.Core.Data;
using Garletor.MultiTerm.Kernel.Core.DefaultObjects;
using log4net;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml.Linq;

namespace Garletor.MultiTerm.Kernel.Core
{
	public abstract class AbstractTermbase
	{
		public string TermbaseName { get; private set; }
		/// <summary>
		/// Null and empty names are both rejected with ArgumentNullException, so TermbaseName is
		/// never empty once constructed.
		/// </summary>
		protected AbstractTermbase(string termbaseName)
		{
			if (string.IsNullOrEmpty(termbaseName))
			{
				throw new ArgumentNullException("termbaseName");
			}

			TermbaseName = termbaseName;
		}

		protected abstract ITermbaseDataAccess GetTermbaseDal();

		public string GetTermbaseDefinitionXml()
		{
			// The try/finally pairs the start log with an end log even when the read throws.
			try
			{
				Logging.LogMethodStart();

				// The definition is read as catalog object -2 through GetCatalogObjectXml, so it
				// goes through the same type lookup and read-only check as any other catalog
				// object.
				return GetCatalogObjectXml(-2);
			}
			finally
			{
				Logging.LogMethodEnd();
			}
		}
		public TermbaseDefinitionEntity GetTermbaseDefinition()
		{
			// Parsing errors from the XML processor are not caught here and reach the caller.
			return TermbaseDefinitionXmlProcessor.GetTermbaseDefinitionEntity(GetTermbaseDefinitionXml());
		}

		public string GetTermbaseInnerSchemaXml()
		{
			var result = this.GetTermbaseDal().GetTermbaseInnerSchema();

			// Only a null result counts as missing; an empty string is returned as is.
			if (result == null)
			{
				throw new TermbaseException(TermbaseErrorCode.DefinitionIsMissing, "Inner termbase schema is missing");
			}

			return result;
		}

		#region Public methods

		public abstract TermbaseDetails GetDetails();

		public TermbaseAccessInfo GetAccessInfo()
		{
			return GetTermbaseDal().GetAccessInfo();
		}

		public bool ExistsNonSystemObjects()
		{
			return GetTermbaseDal().ExistsNonSystemObjects();
		}

		public int GetChangeDate()
		{
			return GetTermbaseDal().GetTermbaseProperty(Garletor.MultiTerm.Kernel.Core.Data.TermbaseProperty.ChangeDate);
		}

		public int GetExpiryDate()
		{
			return GetTermbaseDal().GetTermbaseProperty(Garletor.MultiTerm.Kernel.Core.Data.TermbaseProperty.ExpiryDate);
		}

		public TermbaseStatistics GetStatistics()
		{
			var result = new TermbaseStatistics();

			result.PhysicalName = TermbaseName;

			// Comes from the subclass, so FriendlyName and Description depend on its GetDetails.
			TermbaseDetails details = GetDetails();

			result.FriendlyName = details.FriendlyName;
			result.Description = details.Description;

			result.PhysicalInfo = GetPhysicalTermbaseInfo();

			var copyright = GetBlob(-4);

			result.Copyright = copyright != null ? copyright.Contents : string.Empty;
			result.AccessInfo = GetAccessInfo();

			result.ExpiresOnDate = GetExpiryDate();

			result.EntryCount = GetEntryCount();

			result.BlobCount = GetBlobCount();

			result.Indexes = new List<IndexStatistics>();

			// One DAL call per index name, with results kept in the order the names were returned.
			foreach (string name in GetIndexNames())
			{
				result.Indexes.Add(GetIndexStatistics(name));
			}

			result.ConceptLocks = GetConceptLocks();

			return result;
		}

		public string[] GetIndexNames()
		{
			return GetTermbaseDal().GetIndexNames();
		}

		public TermbaseBlob GetBlob(int blobId)
		{
			return GetTermbaseDal().GetBlob(blobId);
		}

		public int GetEntryCount()
		{
			return GetTermbaseDal().GetEntryCount();
		}

		public int GetBlobCount()
		{
			return GetTermbaseDal().GetBlobCount();
		}

		public IndexStatistics GetIndexStatistics(string indexName)
		{
			return GetTermbaseDal().GetIndexStatistics(indexName);
		}

		public LockInfo[] GetConceptLocks()
		{
			return GetTermbaseDal().GetConceptLocks();
		}

		public abstract PhysicalTermbaseInfo GetPhysicalTermbaseInfo();

		public abstract void UpdateTermbaseNameAndDescription(string friendlyName, string description);

		public abstract void UpdateTermbaseDefinition(string termbaseDefinitionXml);

		public abstract CatalogObject[] GetAllCatalogObjects();

		public abstract CatalogObject[] GetMyCatalogObjectsOfType(CatalogObjectType type);

		public string GetCatalogObjectXml(int objectID)
		{
			try
			{
				Logging.LogMethodStart();

				var dal = GetTermbaseDal();
				// The type is looked up first because only Import and Export objects are blocked
				// on a read-only termbase; every other type is read regardless.
				var type = dal.GetCatalogObjectType(objectID);

				if (type == CatalogObjectType.Import || type == CatalogObjectType.Export)
				{
					var accessInfo = dal.GetAccessInfo();

					if (accessInfo.IsReadOnly)
					{
						throw new TermbaseException(TermbaseErrorCode.TermbaseRO, "You cannot access the export or import definition because the termbase is read-only.");
					}
				}

				return dal.GetCatalogObjectXml(objectID);
			}
			finally
			{
				Logging.LogMethodEnd();
			}
		}

		public void AddSystemCatalogObject(CatalogObjectType type, string name, string description, string objectXml)
		{
			if (string.IsNullOrEmpty(name))
			{
				throw new ArgumentNullException("name");
			}
			if (name.Length > 50)
			{
				throw new ArgumentException("Object name cannot exceed 50 characters.", "name");
			}
			if (description.Length > 1024)
			{
				throw new ArgumentException("Object description cannot exceed 1024 characters.", "description");
			}

			if (string.IsNullOrEmpty(objectXml))
			{
				throw new ArgumentNullException("objectXml");
			}

			// The read-only check runs after argument validation, so bad arguments are reported
			// even on a read-only termbase.
			var dal = GetTermbaseDal();
			var accessInfo = dal.GetAccessInfo();

			if (accessInfo.IsReadOnly)
			{
				throw new TermbaseException(TermbaseErrorCode.TermbaseRO, "You cannot add a system catalog object because the termbase is read-only.");
			}

			int? objectId = null;

			// An input model is kept as a single system object. If one exists, its id is reused
			// and only its XML is overwritten, and name and description are replaced by the
			// defaults either way.
			if (type == CatalogObjectType.InputModel)
			{
				objectId = dal.GetSystemInputModelId();

				name = DefaultObjectStrings.IDS_DEFAULT_INPUT_MODEL;
				description = DefaultObjectStrings.IDS_DEFAULT_INPUT_MODEL_DESCRIPTION;

				if (!objectId.HasValue)
				{
					// Sort options are set only when the first input model is created, and
					// objectXml is parsed here as a termbase definition.
					ApplySortOptionFromTermbaseDefinition(objectXml);
				}
			}

			if (!objectId.HasValue)
			{
				// Both owner slots get -1. The user and role variants below put their id in one
				// slot and -1 in the other.
				objectId = dal.AddCatalogObject(type, name, description, -1, -1, true);
			}

			// The XML is written in a second call, after the object row exists or has been found.
			dal.SetCatalogObjectXml(objectId.Value, objectXml);
		}

		public void AddPublicCatalogObject(CatalogObjectType type, string name, string description, string objectXml)
		{
			var dal = GetTermbaseDal();
			var accessInfo = dal.GetAccessInfo();

			if (accessInfo.IsReadOnly)
			{
				throw new TermbaseException(TermbaseErrorCode.TermbaseRO, "You cannot add a system catalog object because the termbase is read-only.");
			}

			int newID = dal.AddCatalogObject(type, name, description, -1, -1, false);

			dal.SetCatalogObjectXml(newID, objectXml);
		}

		private void ApplySortOptionFromTermbaseDefinition(string termbaseDefinitionXml)
		{
			var termbaseDefinitionEntity = TermbaseDefinitionXmlProcessor.GetTermbaseDefinitionEntity(termbaseDefinitionXml);
			// CaseSensitive == false gives 1. IgnoreNonAlpha gives 1 unless it is false. The low
			// 16 bits hold the first flag and the high 16 bits the second, so false/true gives 1 |
			// (1 << 16) = 65537, and true/false gives 0.
			int sensitive = termbaseDefinitionEntity.CaseSensitive == false ? 1 : 0;
			int nonAlpha = (termbaseDefinitionEntity.IgnoreNonAlpha != false ? 1 : 0);
			int flags = (sensitive & 0xffff) | ((nonAlpha & 0xffff) << 16);
			GetTermbaseDal().SetTermbaseProperty(Garletor.MultiTerm.Kernel.Core.Data.TermbaseProperty.SortOptions, flags);
		}

		public void RemoveAllCatalogObjectsForUser(int userActingID, int ownerID)
		{
			GetTermbaseDal().RemoveAllCatalogObjectsForUser(ownerID);
		}

		public void RemoveCatalogObject(int userActingID, int objectID)
		{
			GetTermbaseDal().RemoveCatalogObject(objectID);
		}

		public void UpdateCatalogObject(int objectId, string name, string description)
		{
			if (string.IsNullOrEmpty(name))
			{
				throw new ArgumentNullException("name");
			}
			if (name.Length > 50)
			{
				throw new ArgumentException("Object name cannot exceed 50 characters.", "name");
			}
			if (description == null)
			{
				throw new ArgumentNullException("description");
			}
			if (description.Length > 1024)
			{
				throw new ArgumentException("Object description cannot exceed 1024 characters.", "description");
			}

			GetTermbaseDal().UpdateCatalogObject(objectId, name, description);
		}

		public int AddCatalogObjectForUser(int userId, string name, CatalogObjectType objectType, string description)
		{
			if (string.IsNullOrEmpty(name))
			{
				throw new ArgumentNullException("name");
			}
			if (name.Length > 50)
			{
				throw new ArgumentException("Object name cannot exceed 50 characters.", "name");
			}
			// None and TermbaseDefinition are refused; every other type may be owned by a user.
			if (objectType == CatalogObjectType.None || objectType == CatalogObjectType.TermbaseDefinition)
			{
				throw new ArgumentException(string.Format("Catalog objects of type '{0}' cannot be added to a user.", objectType));
			}
			if (description == null)
			{
				throw new ArgumentNullException("description");
			}
			if (description.Length > 1024)
			{
				throw new ArgumentException("Object description cannot exceed 1024 characters.", "description");
			}

			// The user id goes in the user slot with -1 for role, and the object is added as
			// non-system.
			return GetTermbaseDal().AddCatalogObject(objectType, name, description, userId, -1, false);
		}

		public int AddCatalogObjectForRole(int roleID, string name, CatalogObjectType objectType, string description)
		{
			if (string.IsNullOrEmpty(name))
			{
				throw new ArgumentNullException("name");
			}
			if (name.Length > 50)
			{
				throw new ArgumentException("Object name cannot exceed 50 characters.", "name");
			}
			if (objectType == CatalogObjectType.None || objectType == CatalogObjectType.TermbaseDefinition)
			{
				throw new ArgumentException(string.Format("Catalog objects of type '{0}' cannot be added to a role.", objectType));
			}
			if (description == null)
			{
				throw new ArgumentNullException("description");
			}
			if (description.Length > 1024)
			{
				throw new ArgumentException("Object description cannot exceed 1024 characters.", "description");
			}

			// Mirrors the user variant with the role id in the second owner slot.
			return GetTermbaseDal().AddCatalogObject(objectType, name, description, -1, roleID, false);
		}

		public void PutCatalogObjectXml(int objectID, string xml, bool updateVersion = false)
		{
			if (string.IsNullOrEmpty(xml))
			{
				throw new ArgumentNullException("xml");
			}

			var dal = GetTermbaseDal();
			var accessInfo = dal.GetAccessInfo();

			if (accessInfo.IsReadOnly)
			{
				throw new TermbaseException(TermbaseErrorCode.TermbaseRO, "You cannot access the export or import definition because the termbase is read-only.");
			}

			// The XML is stored first, and the object is stamped as Database85 only when
			// updateVersion is true.
			dal.SetCatalogObjectXml(objectID, xml);
			if (updateVersion)
				dal.UpdateCatalogObjectVersion(objectID, DatabaseVersion.Database85);
		}

		public void DeleteSessionLocks(string guid)
		{
			GetTermbaseDal().DeleteSessionLocks(guid);
		}
		#endregion Public methods
	}
	public class AbstractTermbaseManager
	{
	}

	public class PhysicalTermbaseInfo
	{
		public string Owner { get; set; }
		public DateTime CreationDate { get; set; }
	}
	public class LockInfo
	{
		public string Lock { get; set; }

		public XElement GetLockWithoutCookie()
		{
			// IndexOf finds the first <cookie> and first </cookie>, and that span is cut only when
			// both exist. For example, <lock><cookie>x</cookie><id>1</id></lock> becomes
			// <lock><id>1</id></lock>.
			var cookieStart = Lock.IndexOf("<cookie>");
			var cookieEnd = Lock.IndexOf("</cookie>");
			string xml;
			if (cookieStart != -1 && cookieEnd != -1)
			{
				xml = Lock.Substring(0, cookieStart) + Lock.Substring(cookieEnd + "</cookie>".Length);
			}
			else
			{
				xml = Lock;
			}

			// Any parse failure yields null instead of an exception, so callers must check the
			// result.
			try
			{
				return XDocument.Parse(xml).Root;
			}
			catch
			{
				return null;
			}
		}
	}

	public class TermbaseDetails
	{
		public Guid UniqueId { get; set; }
		public string FriendlyName { get; set; }
		public string PhysicalName { get; set; }
		public string Description { get; set; }
		public bool IsPublished { get; set; }
		public bool IsLocal { get; set; }
	}

	[Serializable]
	public class TermbaseException : Exception
	{
		public TermbaseException()
		{
		}

		public TermbaseException(TermbaseErrorCode errorCode, string message)
			: base(message)
		{
			ErrorCode = errorCode;
		}

		public TermbaseException(TermbaseErrorCode errorCode, string message, Exception inner)
			: base(message, inner)
		{
			ErrorCode = errorCode;
		}

		public TermbaseErrorCode ErrorCode { get; set; }

		/// <summary>
		/// Deserialization constructor required for the Serializable exception to round-trip.
		/// </summary>
		protected TermbaseException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}

	public class TermbaseStatistics
	{
		public string FriendlyName { get; set; }
		public string PhysicalName { get; set; }
		public string Description { get; set; }
		public string TermbaseFilePath { get; set; }
		public string Copyright { get; set; }
		public TermbaseAccessInfo AccessInfo { get; set; }
		public int ExpiresOnDate { get; set; }
		public int EntryCount { get; set; }
		public int BlobCount { get; set; }
		public List<IndexStatistics> Indexes { get; set; }
		public PhysicalTermbaseInfo PhysicalInfo { get; set; }
		public LockInfo[] ConceptLocks { get; set; }
		public string ConnectedUsers { get; set; }
	}

	public class IndexStatistics
	{
		public string Name { get; set; }
		public int EntryCount { get; set; }
		public int TermCount { get; set; }
	}

	public class TermbaseBlob
	{
		public string Name { get; set; }
		public string Contents { get; set; }
	}

	public class TermbaseAccessInfo
	{
		// is the termbase encrypted.
		public bool IsEncrypted { get; set; }
		// is this termbase Read only.
		public bool IsReadOnly { get; set; }
	}

	public class CatalogObject
	{
		public int? RoleId { get; set; }
		public int? UserId { get; set; }
		public CatalogObjectScope Scope { get; set; }

		public CatalogObjectType Type { get; set; }

		public bool ReadWrite { get; set; }

		public bool IsSystemObject { get; set; }

		public int Id { get; set; }
		public string Name { get; set; }
		public string Description { get; set; }
		public string Owner { get; set; }
		public DatabaseVersion Version { get; set; }
		public CatalogObjectUsability Usability { get; set; }
	}

	public static class Logging
	{
		public static void LogMethodStart()
		{
			// The stack walk runs only when debug logging is on, so disabled logging costs just
			// this check.
			if (KernelLog.IsDebugEnabled)
			{
				var callingMethod = GetCallingMethod();
				var callingType = GetCallingType();
				KernelLog.DebugFormat("Start: {0}.{1}", callingType.Name, callingMethod.Name);
			}
		}

		public static void LogMethodEnd()
		{
			if (KernelLog.IsDebugEnabled)
			{
				var callingMethod = GetCallingMethod();
				var callingType = GetCallingType();
				KernelLog.DebugFormat("End: {0}.{1}", callingType.Name, callingMethod.Name);
			}
		}

		private static MethodBase GetCallingMethod()
		{
			// Frame 0 is this helper, frame 1 is LogMethodStart or LogMethodEnd, and frame 2 is
			// the method that called them.
			return new StackFrame(2).GetMethod();
		}

		private static Type GetCallingType()
		{
			return new StackFrame(2).GetMethod().DeclaringType;
		}

		/// <summary>
		/// One shared logger under the name Garletor.MultiTerm.Kernel is used for all kernel method
		/// tracing.
		/// </summary>
		public static ILog KernelLog = LogManager.GetLogger("Garletor.MultiTerm.Kernel");
	}
}
