/*
 * Represents one physical translation memory (TM), either a local file or a TM on a server, and
 * keeps its persisted state in an Xml.PhysicalTranslationMemory object. The constructors fill that
 * object with the path or name, the target LCID, a new GUID and Loaded=false. For server TMs they
 * also build a TranslationMemoryServer from the XML stored on this object. Loading opens the TM
 * through a COM access object, first read-only and then read-write if reading its setup is
 * refused. LoadTranslationMemoryCore then checks the languages, copies attributes and text fields
 * into the XML object, and Loaded is set. Attributes and TextFields trigger that load on first
 * access through EnsureTranslationMemoryLoaded and then reuse the arrays they built.
 */
using System;
using System.IO;

using Garletor.Core.Globalization;
using Garletor.ProjectApi.Helpers;
using Garletor.ProjectApi.Implementation.Xml;

namespace Garletor.ProjectApi.Implementation
{
	/// <summary>
	/// Defines physical translation memory.
	/// </summary>
	public class PhysicalTranslationMemory : AbstractImplementationBase, IPhysicalTranslationMemory
	{
		private Application _application;
		/// <summary>
		/// Set only for server TMs and left null for file TMs, so TranslationMemoryServerImpl and
		/// the TranslationMemoryServer getter return null for local ones.
		/// </summary>
		private TranslationMemoryServer _translationMemoryServer;

		/// <summary>
		/// Null when the instance comes from the constructor that takes an Application directly;
		/// LocalPath and SetLocalPath check for that.
		/// </summary>
		private TranslationMemory _translationMemory;
		private Language _sourceLanguage;
		/// <summary>
		/// Most properties read straight from this object, and the load methods write the target
		/// LCID, attributes, text fields and Loaded flag back into it.
		/// </summary>
		private Xml.PhysicalTranslationMemory _xmlPhysicalTranslationMemory;
		/// <summary>
		/// Both arrays are built from the XML object on first access and then returned unchanged.
		/// </summary>
		private IAttributeField[] _lazyAttributes;
		private string[] _lazyTextFields;

		/// <summary>
		/// Builds a file-based TM entry from the given path; with load set, the file is opened
		/// here, so a language mismatch or COM error is thrown from the constructor.
		/// </summary>
		internal PhysicalTranslationMemory(TranslationMemory translationMemory, string tmFilePath,
			Language targetLanguage, bool load)
			: base(translationMemory.Factory)
		{
			_application = (Application)translationMemory.Application;
			_translationMemory = translationMemory;
			_sourceLanguage = _translationMemory.SourceLanguage;
			// initialize a new XML object
			_xmlPhysicalTranslationMemory = new Xml.PhysicalTranslationMemory();
			_xmlPhysicalTranslationMemory.Type = PhysicalTranslationMemoryType.File;
			// Each instance built by this constructor gets a fresh GUID.
			_xmlPhysicalTranslationMemory.AssignNewGuid();
			_xmlPhysicalTranslationMemory.Path = tmFilePath;
			// Only the LCID is stored; TargetLanguage creates a new Language from it on each call.
			_xmlPhysicalTranslationMemory.TargetLanguage = targetLanguage.Lcid;
			_xmlPhysicalTranslationMemory.Loaded = false;
			if (load)
			{
				LoadLocalTranslationMemory();
			}
		}

		/// <summary>
		/// Builds a server-based TM entry by name; with load set, it connects to the server during
		/// construction and can throw.
		/// </summary>
		internal PhysicalTranslationMemory(TranslationMemory translationMemory,
			TranslationMemoryServer translationMemoryServer, string tmName, Language targetLanguage, bool load)
			: base(translationMemory.Factory)
		{
			_application = (Application)translationMemory.Application;
			_translationMemory = translationMemory;
			_sourceLanguage = _translationMemory.SourceLanguage;
			// initialize a new XML object
			_xmlPhysicalTranslationMemory = new Xml.PhysicalTranslationMemory();
			_xmlPhysicalTranslationMemory.Type = PhysicalTranslationMemoryType.Server;
			_xmlPhysicalTranslationMemory.AssignNewGuid();
			_xmlPhysicalTranslationMemory.Name = tmName;
			_xmlPhysicalTranslationMemory.TargetLanguage = targetLanguage.Lcid;
			// The server object below is built from the XML returned by Copy and stored here, not
			// from the passed server object, which is why the TranslationMemoryServer getter
			// re-syncs it with the application's servers.
			_xmlPhysicalTranslationMemory.TranslationMemoryServer = translationMemoryServer.XmlTranslationMemoryServer.Copy();
			_xmlPhysicalTranslationMemory.Loaded = false;
			_translationMemoryServer = Factory.CreateTranslationMemoryServer((Application)translationMemory.Application,
				_xmlPhysicalTranslationMemory.TranslationMemoryServer, false);
			if (load)
			{
				LoadRemoteTranslationMemory();
			}
		}

		/// <summary>
		/// Rebuilds an instance from persisted XML without loading; the stored Loaded flag decides
		/// whether EnsureTranslationMemoryLoaded will open the TM later.
		/// </summary>
		internal PhysicalTranslationMemory(
			TranslationMemory translationMemory, Xml.PhysicalTranslationMemory xmlPhysicalTranslationMemory)
			: base(translationMemory.Factory)
		{
			_application = (Application)translationMemory.Application;
			_translationMemory = translationMemory;
			_sourceLanguage = _translationMemory.SourceLanguage;
			_xmlPhysicalTranslationMemory = xmlPhysicalTranslationMemory;
			if (_xmlPhysicalTranslationMemory.Type == PhysicalTranslationMemoryType.Server)
			{
				_translationMemoryServer = Factory.CreateTranslationMemoryServer(_application,
					_xmlPhysicalTranslationMemory.TranslationMemoryServer, false);
			}
		}

		/// <summary>
		/// Application-level constructor: no parent TranslationMemory, the source language is given
		/// directly, the container and database server are stored, and nothing is loaded.
		/// </summary>
		internal PhysicalTranslationMemory(Application application, TranslationMemoryServer translationMemoryServer, 
			string tmName, Language sourceLanguage, Language targetLanguage, string container, string databaseServer)
			: base(application.Factory)
		{
			_application = application;
			_sourceLanguage = sourceLanguage;
			_xmlPhysicalTranslationMemory = new Xml.PhysicalTranslationMemory();
			_xmlPhysicalTranslationMemory.Type = PhysicalTranslationMemoryType.Server;
			_xmlPhysicalTranslationMemory.AssignNewGuid();
			_xmlPhysicalTranslationMemory.Name = tmName;
			_xmlPhysicalTranslationMemory.TargetLanguage = targetLanguage.Lcid;
			_xmlPhysicalTranslationMemory.Container = container;
			_xmlPhysicalTranslationMemory.DatabaseServerName = databaseServer;
			_xmlPhysicalTranslationMemory.Loaded = false;
			_xmlPhysicalTranslationMemory.TranslationMemoryServer = translationMemoryServer.XmlTranslationMemoryServer.Copy();
			_translationMemoryServer = Factory.CreateTranslationMemoryServer(_application, 
				_xmlPhysicalTranslationMemory.TranslationMemoryServer, false);
		}

		/// <summary>
		/// Gets the <see cref="TranslationMemory">TranslationMemory</see> that this Physical TM belongs to.
		/// </summary>
		public ITranslationMemory TranslationMemory
		{
			get { return _translationMemory; }
		}

		/// <summary>
		/// Gets a value indicating whether this is a Local or Server translation memory.
		/// </summary>
		public bool IsServerTranslationMemory
		{
			get { return _xmlPhysicalTranslationMemory.Type == PhysicalTranslationMemoryType.Server; }
		}

		/// <summary>
		/// Gets the TranslationMemoryServer that this Physical TM belongs to.
		/// </summary>
		public ITranslationMemoryServer TranslationMemoryServer
		{
			get
			{
				// For a server object that is not the application's own, the getter looks up the
				// application's server with the same GUID and updates this object from it, so
				// renamed or reconfigured servers show here; with no match the object is returned
				// unchanged.
				if (TranslationMemoryServerImpl != null && !TranslationMemoryServerImpl.IsApplicationTmServer)
				{
					// may be out of date so get the updated one from the Application object 
					foreach (ITranslationMemoryServer translationMemoryServer in _application.TranslationMemoryServers)
					{
						TranslationMemoryServer server = (TranslationMemoryServer)translationMemoryServer;
						if (server.Guid == TranslationMemoryServerImpl.Guid)
						{
							TranslationMemoryServerImpl.Update(server.XmlTranslationMemoryServer);
							break;
						}
					}
				}
				return TranslationMemoryServerImpl;
			}
		}

		internal TranslationMemoryServer TranslationMemoryServerImpl
		{
			get { return _translationMemoryServer; }
		}

		/// <summary>
		/// Gets the source language.
		/// </summary>
		public Language SourceLanguage
		{
			get { return _sourceLanguage; }
		}

		/// <summary>
		/// Gets the target language.
		/// </summary>
		public Language TargetLanguage
		{
			// If the stored LCID does not form a valid Language, loading a TM that has exactly one
			// target locale fills it in.
			get { return new Language(_xmlPhysicalTranslationMemory.TargetLanguage); }
		}

		/// <summary>
		/// Changes the parent used by TranslationMemory, TranslationMemoryImpl and the
		/// project-relative path handling in LocalPath and SetLocalPath.
		/// </summary>
		internal void SetParentTranslationMemory(TranslationMemory translationMemory)
		{
			_translationMemory = translationMemory;
		}

		/// <summary>
		/// Gets the default User ID used to connect to the physical translation memory.
		/// </summary>
		public string DefaultUserId
		{
			get { return _application.DefaultTranslationMemoryUserId; }
		}

		/// <summary>
		/// Gets the display name.
		/// </summary>
		public string DisplayName
		{
			get 
			{ 
				// Server TMs show their name; file TMs show the file name of the absolute path,
				// e.g. C:\tm\a.tm gives a.tm.
				if (_xmlPhysicalTranslationMemory.Type == PhysicalTranslationMemoryType.Server)
				{
					return FullName;	
				}
				return Path.GetFileName(LocalPath); 
			}
		}

		/// <summary>
		/// Gets the path.
		/// </summary>
		public string DisplayLocation
		{
			get
			{
				if (_xmlPhysicalTranslationMemory.Type == PhysicalTranslationMemoryType.Server)
				{
					// Goes through the refreshing getter and joins the names with no space, e.g.
					// server Main on host1 gives Main(host1).
					return TranslationMemoryServer.Name + "(" +TranslationMemoryServer.DefaultServerConnectionProfile.Server + ")";
				}
				return LocalPath;
			}
		}

		/// <summary>
		/// Gets the physical translation memory full name.
		/// (NOTE: This will return null if the TM is a local one).
		/// </summary>
		public string FullName
		{
			get
			{
				if (_xmlPhysicalTranslationMemory.Type != PhysicalTranslationMemoryType.Server)
				{
					return null;
				}
				return _xmlPhysicalTranslationMemory.Name;
			}
		}

		/// <summary>
		/// Gets the default connection uri of the remote translation memory.
		/// </summary>
		public Uri GetDefaultConnectionUri()
		{
			// Only server TMs have a connection URI; file TMs throw InvalidOperationException.
			if (!IsServerTranslationMemory)
			{
				throw new InvalidOperationException();
			}
			Uri serverUri = TranslationMemoryServer.GetDefaultConnectionUri();
			return new Uri(string.Format("{0}/{1}", serverUri.OriginalString, _xmlPhysicalTranslationMemory.Name));
		}

		/// <summary>
		/// Gets the database server name.
		/// (NOTE: This will throw an exception if the TM is not a remote one).
		/// </summary>
		public string DatabaseServerName
		{
			get
			{
				if (!IsServerTranslationMemory)
				{
					throw new InvalidOperationException();
				}
				return XmlPhysicalTranslationMemory.DatabaseServerName;
			}
		}

		/// <summary>
		/// Gets the local path.
		/// (NOTE: This will return null if TM is a remote one).
		/// </summary>
		public string LocalPath
		{
			get
			{
				// Server TMs get null. With a parent TM in a project, the stored path is treated
				// as project-relative and made absolute; otherwise the stored path is returned
				// unchanged.
				if (_xmlPhysicalTranslationMemory.Type != PhysicalTranslationMemoryType.File)
				{
					return null;
				}
				if (TranslationMemoryImpl != null && TranslationMemoryImpl.ProjectImpl != null)
				{
					return TranslationMemoryImpl.ProjectImpl.MakeAbsolutePath(_xmlPhysicalTranslationMemory.Path);
				}
				return _xmlPhysicalTranslationMemory.Path;
			}
		}

		/// <summary>
		/// Gets the container name.
        /// (NOTE: This will throw an exception if the TM is not a remote one).
		/// </summary>
		public string Container
		{
			get
			{
				if (!IsServerTranslationMemory)
				{
					throw new InvalidOperationException();
				}
				return XmlPhysicalTranslationMemory.Container;
			}
		}

		/// <summary>
		/// Gets the attributes.
		/// </summary>
		public IAttributeField[] Attributes
		{
			get
			{
				// The first access may open the TM through COM and can throw; each XML attribute
				// then becomes one field with its values, giving an empty array if the TM has
				// none.
				if (_lazyAttributes == null)
				{
					EnsureTranslationMemoryLoaded();

					_lazyAttributes = new IAttributeField[_xmlPhysicalTranslationMemory.Attributes.Count];
					for (int i = 0; i < _lazyAttributes.Length; i++)
					{
						Xml.Attribute xmlAttribute = _xmlPhysicalTranslationMemory.Attributes[i];
						_lazyAttributes[i] = Factory.CreateAttributeField(xmlAttribute.Name, xmlAttribute.Values.ToArray());
					}
				}
				return _lazyAttributes;
			}
		}

		/// <summary>
		/// Gets the text fields.
		/// </summary>
		public string[] TextFields
		{
			get
			{
				if (_lazyTextFields == null)
				{
					// Same lazy pattern as Attributes, keeping only each text field's name.
					EnsureTranslationMemoryLoaded();

					_lazyTextFields = new string[_xmlPhysicalTranslationMemory.TextFields.Count];
					for (int i = 0; i < _lazyTextFields.Length; i++)
					{
						Xml.TextField xmlTextField = _xmlPhysicalTranslationMemory.TextFields[i];
						_lazyTextFields[i] = xmlTextField.Name;
					}
				}
				return _lazyTextFields;
			}
		}

		internal Xml.PhysicalTranslationMemory XmlPhysicalTranslationMemory
		{
			get { return _xmlPhysicalTranslationMemory; }
		}

		private void CheckRemoteTranslationMemory()
		{
			if (_xmlPhysicalTranslationMemory.Type != PhysicalTranslationMemoryType.Server)
			{
				throw new ProjectApiException("This operation is only valid for remote translation memories");
			}
		}
		private void CheckLocalTranslationMemory()
		{
			if (_xmlPhysicalTranslationMemory.Type != PhysicalTranslationMemoryType.File)
			{
				throw new ProjectApiException("This operation is only valid for local translation memories");
			}
		}

		/// <summary>
		/// Does nothing once Loaded is set, including for instances rebuilt from XML that was
		/// already marked loaded.
		/// </summary>
		internal void EnsureTranslationMemoryLoaded()
		{
			if (!_xmlPhysicalTranslationMemory.Loaded)
			{
				LoadTranslationMemory();
			}
		}

		/// <summary>
		/// Any type other than File is treated as a server TM.
		/// </summary>
		private void LoadTranslationMemory()
		{
			if (_xmlPhysicalTranslationMemory.Type == PhysicalTranslationMemoryType.File)
			{
				LoadLocalTranslationMemory();
			}
			else
			{
				LoadRemoteTranslationMemory();
			}
		}

		private void LoadRemoteTranslationMemory()
		{
			if (!_xmlPhysicalTranslationMemory.Loaded)
			{
				// The connection URI comes from the server profile plus the TM name, the password
				// from the server's default credential, and the user ID from the application
				// default.
				string connectUri = GetDefaultConnectionUri().OriginalString;
				Credential credential = TranslationMemoryServerImpl.GetDefaultCredential();
				Drarovex.Interop.TMAccess.ITranslationMemory translationMemory =
					new Drarovex.Interop.TMAccess.TranslationMemoryClass();
				bool isOpen = false;
				try
				{
					try
					{
						translationMemory.Open(connectUri, DefaultUserId,
							Drarovex.Interop.TMAccess.tmaTmAccessMode.tmaTmAccessModeRead, credential.Password, _xmlPhysicalTranslationMemory.TargetLanguage);
						isOpen = true;
						try
						{
							// Reading Setup serves as a probe of setup rights under the read-only
							// session.
							Drarovex.Interop.TMAccess.TmSetup setup = translationMemory.Setup;
						}
						catch (Exception exception)
						{
							// When this message appears, the object is closed, released and
							// replaced, and the TM is reopened read-write. isOpen is cleared in
							// between so that the finally block does not close an object that
							// failed to open; any other error is rethrown.
							if (exception.Message.IndexOf("User has no setup or reorganise right") != -1)
							{
								translationMemory.Close();
								ComHelper.ReleaseComObject(translationMemory);
								translationMemory = new Drarovex.Interop.TMAccess.TranslationMemoryClass();
								isOpen = false;
								translationMemory.Open(connectUri, DefaultUserId,
									Drarovex.Interop.TMAccess.tmaTmAccessMode.tmaTmAccessModeReadWrite, credential.Password,
									_xmlPhysicalTranslationMemory.TargetLanguage);
								isOpen = true;
							}
							else
							{
								throw;
							}
						}
					}
					catch (System.Runtime.InteropServices.COMException exception)
					{
						// COM errors from opening are mapped to API exceptions; on a logon
						// failure, this server's credential is reset through the credential
						// provider before the exception is thrown.
						ProjectApiException e = TranslationMemoryHelper.GetTranslationMemoryException(exception);
						if (e is LogonFailedException)
						{
							_application.CredentialProvider.ResetCredential(_translationMemoryServer);
						}
						throw e;
					}

					// Runs outside the inner try, so its COM errors are mapped by the outer catch
					// instead.
					LoadTranslationMemoryCore(translationMemory);
				}
				catch (System.Runtime.InteropServices.COMException exception)
				{
					throw TranslationMemoryHelper.GetTranslationMemoryException(exception);
				}
				finally
				{
					// Closes only a session that opened, but releases the COM object in every
					// case.
					if (isOpen)
					{
						translationMemory.Close();
					}
					ComHelper.ReleaseComObject(translationMemory);
				}
				// Reached only when no exception occurs, so a failed load leaves Loaded false and
				// a later EnsureTranslationMemoryLoaded tries again.
				_xmlPhysicalTranslationMemory.Loaded = true;
			}
		}

		/// <summary>
		/// Same read-only-then-read-write pattern as the remote load, but opening goes through
		/// TranslationMemoryHelper with a null password and returns a state object that is restored
		/// in the finally block.
		/// </summary>
		private void LoadLocalTranslationMemory()
		{
			if (!_xmlPhysicalTranslationMemory.Loaded)
			{
				Drarovex.Interop.TMAccess.ITranslationMemory translationMemory =
					new Drarovex.Interop.TMAccess.TranslationMemoryClass();
				bool isOpen = false;
				OpenTranslationMemoryState state = null;
				try
				{
					try
					{
						state = TranslationMemoryHelper.OpenTranslationMemory(_application, translationMemory, this,
							DefaultUserId, Drarovex.Interop.TMAccess.tmaTmAccessMode.tmaTmAccessModeRead, null, _xmlPhysicalTranslationMemory.TargetLanguage);
						isOpen = true;
						try
						{
						    Drarovex.Interop.TMAccess.TmSetup setup = translationMemory.Setup;
						}
						catch (Exception exception)
						{
							if (exception.Message.IndexOf("User has no setup or reorganise right") != -1)
							{
								translationMemory.Close();
								ComHelper.ReleaseComObject(translationMemory);
								translationMemory = new Drarovex.Interop.TMAccess.TranslationMemoryClass();
								isOpen = false;
								TranslationMemoryHelper.OpenTranslationMemory(_application, translationMemory, this, DefaultUserId,
									Drarovex.Interop.TMAccess.tmaTmAccessMode.tmaTmAccessModeReadWrite, null, _xmlPhysicalTranslationMemory.TargetLanguage);
								isOpen = true;
							}
							else
							{
								throw;
							}
						}
					}
					catch (System.Runtime.InteropServices.COMException exception)
					{
						ProjectApiException e = TranslationMemoryHelper.GetTranslationMemoryException(exception);
						throw e;
					}

					LoadTranslationMemoryCore(translationMemory);
				}
				catch (System.Runtime.InteropServices.COMException exception)
				{
					throw TranslationMemoryHelper.GetTranslationMemoryException(exception);
				}
				finally
				{
					if (isOpen)
					{
						translationMemory.Close();
					}
					ComHelper.ReleaseComObject(translationMemory);
					// Runs after the COM object has been closed and released, and only when the
					// helper reports something to restore.
					if (state != null && state.ShouldRestore)
					{
						state.Restore();
					}
				}
				_xmlPhysicalTranslationMemory.Loaded = true;
			}
		}
		private void LoadTranslationMemoryCore(Drarovex.Interop.TMAccess.ITranslationMemory translationMemory)
		{
			// source language
			Drarovex.Interop.TMAccess.TmSetup setup = translationMemory.Setup;
			// The TM's source locale must equal this TM's source LCID; otherwise it throws with
			// IsSource set.
			int sourceLanguageLcid = Convert.ToInt32(setup.SourceLocale);
			if (sourceLanguageLcid != ((IPhysicalTranslationMemory)this).SourceLanguage.Lcid)
			{
				throw new InvalidTranslationMemoryLanguageException(ErrorMessages.TranslationMemory_InvalidSourceLanguage)
					{IsSource = true};
			}
			// target language
			Language targetLanguage = ((IPhysicalTranslationMemory)this).TargetLanguage;
			// TargetLocales is a comma-separated LCID list, e.g. "1031,1036". If the stored target
			// is invalid and the list has one entry, that entry is adopted ("1031" gives 1031).
			// Otherwise the stored LCID's string must be in the list, e.g. 1036 passes and 3082
			// throws. An invalid target with several locales also reaches that check.
			string[] targetLanguageLcids = translationMemory.Setup.TargetLocales.Split(new char[] {','});
			if (!targetLanguage.IsValid && targetLanguageLcids.Length == 1)
			{
				_xmlPhysicalTranslationMemory.TargetLanguage = Int32.Parse(targetLanguageLcids[0]);
			}
			else if (Array.IndexOf(targetLanguageLcids, targetLanguage.Lcid.ToString()) == -1)
			{
				throw new
					InvalidTranslationMemoryLanguageException(
					string.Format(ErrorMessages.TranslationMemory_MissingTargetLanguage,
					targetLanguage.GetEnglishLanguageNameFromLcid()));
			}

            // attributes
            Drarovex.Interop.TMAccess.Attributes tmaAttributes = setup.Attributes;
			// Each TM attribute is appended to the XML object's existing list, followed by its
			// values.
			foreach (Drarovex.Interop.TMAccess.Attribute tmaAttribute in tmaAttributes)
			{
				Xml.Attribute xmlAttribute = new Xml.Attribute();
				xmlAttribute.Name = tmaAttribute.Name;
				_xmlPhysicalTranslationMemory.Attributes.Add(xmlAttribute);
				foreach (string value in tmaAttribute.Values)
				{
					xmlAttribute.Values.Add(value);
				}
			}
			// text fields
			foreach (string textFieldName in setup.TextFields)
			{
				// Text fields are appended by name only.
				Xml.TextField xmlTextField = new Xml.TextField();
				xmlTextField.Name = textFieldName;
				_xmlPhysicalTranslationMemory.TextFields.Add(xmlTextField);
			}
		}

		/// <summary>
		/// Null for instances built by the application-level constructor.
		/// </summary>
		internal TranslationMemory TranslationMemoryImpl
		{
			get { return _translationMemory; }
		}

		/// <summary>
		/// Inverse of LocalPath: the path is stored project-relative when a parent project exists,
		/// and as given otherwise.
		/// </summary>
		internal void SetLocalPath(string fullPath)
		{
			if (TranslationMemoryImpl != null && TranslationMemoryImpl.ProjectImpl != null)
			{
				_xmlPhysicalTranslationMemory.Path = TranslationMemoryImpl.ProjectImpl.MakeRelativePath(fullPath);
			}
			else
			{
				_xmlPhysicalTranslationMemory.Path = fullPath;
			}
		}
	}
}
