/*
 * Wraps a SOAP project-tracking web service and moves project, file and user data between the
 * local project and that service. The constructor builds the endpoint URL from the server's
 * default connection profile, sets up the proxy and credentials, and pings the service; it can
 * also register the translation memory server that the service reports. Outgoing calls build XML
 * objects from local data, serialize them and send them, while GetProjectTrackingInfo deserializes
 * the server's project and merges file status, word counts and owners back into the local project.
 * Ids are GUIDs wrapped in braces and times are compact UTC digit strings, both made and parsed by
 * the private helpers near the end. Service failures go through TranslateException, which returns
 * a ServerConnectionException for the caller to throw, or throws a LogonFailedException itself for
 * SOAP header faults.
 */
namespace Garletor.ProjectApi.Implementation {
	using Garletor.ProjectApi.Implementation.Xml;
	using Garletor.ProjectApi;
	using System;
	using System.Net;
	using System.Net.Sockets;
	using System.Text;
	using System.Web.Services.Protocols;
	using System.Xml;
	using System.Xml.Schema;
	using log4net;
	using Microsoft.Web.Services3.Design;
    using Microsoft.Web.Services3.Security.Tokens;
	using Garletor.ProjectApi.Implementation.ProjectTrackingService;
	using Garletor.ProjectApi.Implementation.ProjectTrackingXml;
	using Language=Garletor.Core.Globalization.Language;

	/// <summary>
	///	Helper class for manipulating the Project Tracking Service.
	/// </summary>
	class ProjectTrackingHelper {
		private static ILog _log = LogManager.GetLogger("ProjectApi.ProjectTracking");

		/// <summary>
		/// Sent as the version of every project description built by CreateProjectTrackingInfo.
		/// </summary>
		private const string PROJECTTRACKINGINFO_VERSION = "1.0";
		/// <summary>
		/// Lengths of the accepted timestamp strings: 8 digits for yyyyMMdd, 12 once hour and
		/// minute are added, and 14 (8 + 4 + 2) with seconds. ParseProjectTrackingDateTime rejects
		/// any other length.
		/// </summary>
		private const int DAY_PRECISION_LENGTH = 8;
		private const int MINUTE_PRECISION_LENGTH = 12;
		private const int SECOND_PRECISION_LENGTH = DAY_PRECISION_LENGTH + 4 + 2;

		/// <summary>
		/// Created once in the constructor; every later call reaches it through the Service
		/// property.
		/// </summary>
		private ProjectTrackingServiceWse _projectTrackingService;
		/// <summary>
		/// Supplies connection options, the current user and the application's translation memory
		/// server list, and is passed into each ServerConnectionException.
		/// </summary>
		private RemoteServer _server;

		/// <summary>
		/// Creates a new Project Tracking Service helper.
		/// </summary>
		/// <param name="server">The remote server to use.</param>
		/// <param name="credential">The credential to use to access the remote server.</param>
		/// <param name="addTmServer">Whether to register the translation memory server of the remote server.</param>
		public ProjectTrackingHelper(RemoteServer server, Credential credential, bool addTmServer) {
			_log.DebugFormat("Creating ProjectTrackingHelper: server={0}", server.DefaultServerConnectionProfile.Server);

			_server = server;

			StringBuilder sb = new StringBuilder();
			if (server.DefaultServerConnectionProfile.UseSecureConnection)
				sb.Append("https://");
			else
				sb.Append("http://");
			sb.Append(server.DefaultServerConnectionProfile.Server);
			sb.Append(':');
			sb.Append(server.DefaultServerConnectionProfile.Port);

			// Username/password accounts and Windows accounts use different endpoints; the same
			// test below picks the matching credential style.
			if (credential.AuthenticationMode == AuthenticationMode.SynergyUsers)
				sb.Append("/GARLETORSynergyWebService/DrarovexProjectTrackingService.asmx");
			else
				sb.Append("/GARLETORSynergyWebService/WindowsProjectTrackingService.asmx");
			string url = sb.ToString();
			
			try {
				this._projectTrackingService = new ProjectTrackingServiceWse(url);
			
				IConnectionOptions connectionOptions = this._server.Application.ConnectionOptions;
				// The proxy is set only when the option is on; otherwise the service object keeps
				// its default proxy handling.
				if (connectionOptions.UseProxyServer) {
					this._projectTrackingService.Proxy = new WebProxy(connectionOptions.ProxyServerAddress, connectionOptions.ProxyServerPort);
				}

				if (credential.AuthenticationMode == AuthenticationMode.SynergyUsers) {				
					// Provide a username and clear text password to the web service.
                    UsernameToken usernameToken = new UsernameToken(credential.Username, credential.Password, PasswordOption.SendPlainText);
					// The username token becomes the client credential. The policy then asserts
					// that the username goes over the transport and that an action header is
					// required.
					this._projectTrackingService.SetClientCredential<UsernameToken>(usernameToken);

					Policy policy = new Policy(
						new PolicyAssertion[] {
												  new UsernameOverTransportAssertion(), 
												  new RequireActionHeaderAssertion()
											  });
					this._projectTrackingService.SetPolicy(policy);
				} else {
					// Use the current windows security credentials
					this._projectTrackingService.Credentials = System.Net.CredentialCache.DefaultCredentials;
				}

                // The ping forces a round trip, so a bad host, port, proxy or credential fails
                // here inside the try and is reported with the connection-failed message, not on
                // the first real call.
                this._projectTrackingService.Ping();
			} catch(Exception ex) {
				throw TranslateException(ErrorMessages.RemoteServer_ProjectTrackingService_FailedToConnect, ex);
			}

			// This must run after the service is set up, because it asks the service for the
			// access server's name.
			if (addTmServer)
				AddTranslationMemoryServer(credential);
		}

		/// <summary>
		/// Registers the translation memory server name that the service reports. It returns early
		/// if any existing server already has a connection profile with that host name, compared
		/// case-insensitively; any failure is rethrown through TranslateException.
		/// </summary>
		private void AddTranslationMemoryServer(Credential synergyServerCredential) {
			try {
				string tmsName = Service.GetAccessServer();
				foreach (ITranslationMemoryServer tms in this._server.Application.TranslationMemoryServers) {
					foreach (IServerConnectionProfile p in tms.ServerConnectionProfiles) {
						if (String.Compare(p.Server, tmsName, true) == 0)
							return;
					}
				}

				// Create a server connection profile for the tm server.
				_server.Application.AddTranslationMemoryServer(tmsName, Garletor.ProjectApi.ServerType.SynergyServer4, tmsName, 0, false);
			} catch(Exception ex) {
				throw TranslateException(ErrorMessages.ProjectTrackingService_FailedToGetTmServer, ex);
			}
		}

		/// <summary>
		/// Gets the Project Tracking Service.
		/// </summary>
		private ProjectTrackingServiceWse Service {
			get {
				return this._projectTrackingService;
			}
		}


		/// <summary>
		///	Gets the details of the current user from the remote server.
		/// </summary>
		/// <returns>A User containing the user details.</returns>
		public Garletor.ProjectApi.Implementation.Xml.User GetCurrentUserInfo(string userId, out string[] rights) {
			// The user id comes from the caller, not from the XML. The out array receives the name
			// attribute of each right child element in document order, and is empty when there are
			// none.
			_log.DebugFormat("GetCurrentUserInfo: userId={0}", userId);
			
			// This call is not wrapped in a try, so service errors reach the caller untranslated.
			string xml = Service.GetUserDetails();

			XmlDocument doc = new XmlDocument();
			doc.LoadXml(xml);
			// Expects a project-tracking root with a currentuser child. When that child is absent,
			// userElement is null and the first attribute read throws NullReferenceException.
			XmlElement userElement = doc.SelectSingleNode("/project-tracking/currentuser") as XmlElement;
			Garletor.ProjectApi.Implementation.Xml.User xmlUser = new Garletor.ProjectApi.Implementation.Xml.User();
			xmlUser.UserId = userId;
			string firstName = userElement.GetAttribute("firstname");
			string lastName = userElement.GetAttribute("lastname");
			// CreateFullName returns null when both parts are empty, so FullName is null instead
			// of a lone space.
			xmlUser.FullName = CreateFullName(firstName, lastName);

			// Get the email and phone number
			xmlUser.Email = userElement.GetAttribute("email");
			xmlUser.PhoneNumber = userElement.GetAttribute("phone");

			XmlNodeList rightElements = userElement.SelectNodes("right");
			// The array is sized from the node count, so the loop fills every slot exactly once.
			rights = new string[rightElements.Count];
			int idx = 0;
			foreach (XmlElement rightElement in rightElements)
				rights[idx++] = rightElement.GetAttribute("name");

			return xmlUser;
		}

		/// <summary>
		/// Logs the user out
		/// </summary>
		public void Logout() {
			_log.Debug("Logout");

			try {
                Service.Logout();
			}catch(Exception ex) {
				throw TranslateException(ErrorMessages.ProjectTrackingService_LogoutFailed, ex);
			}
		} 

		/// <summary>
		/// Create a project in the project tracking service.
		/// </summary>
		/// <param name="project">The stub project.</param>
		public void CreateProject(Project project) {
			_log.DebugFormat("CreateProject: project={0}", project.Name);

			// All three flags are on, so the XML includes the workflow statuses, the source
			// language and every target language's files.
			ProjectTrackingXml.project ptProject = CreateProjectTrackingInfo(project, true, true, true);
			string xml = ptProject.Serialize();
			
			try {
				// The project id is sent separately and is also inside the XML; both use the
				// braced-GUID form.
				Service.CreateProject(ptProject.id, xml);
			}catch(Exception ex) {
				throw TranslateException(ErrorMessages.ProjectTrackingService_FailedToCreateProject, ex);
			}
		}		
		
		/// <summary>
		/// Fetches the server's copy of the project by its braced-GUID id, deserializes it and
		/// merges it into the given project. Fetch failures go through TranslateException, while
		/// parse failures become a ProjectApiException that carries the parser's message.
		/// </summary>
		public void GetProjectTrackingInfo(Project project) {
			_log.DebugFormat("GetProjectTrackingInfo: project={0}", project.Name);

			// Get the XML from the service.
			string projectTrackingInfo = null;
			ProjectTrackingXml.project projectXml = null;
			try {
				projectTrackingInfo = Service.GetProject(CreateProjectTrackingId(project.Guid));
			}catch(Exception ex) {
				throw TranslateException(ErrorMessages.ProjectTrackingService_FailedToGetProject, ex);
			}

			try {
				projectXml = ProjectTrackingXml.project.Deserialize(projectTrackingInfo);
			}catch(Exception ex) {
				throw new ProjectApiException(
					string.Format(ErrorMessages.ProjectTrackingService_ErrorDeserializing, ex.Message), ex);
			}

			ApplyProjectTrackingInfo(project, projectXml);
		}

		/// <summary>
		/// Merges server data into local language files one document at a time. Documents that
		/// cannot be matched to a local file or status are skipped entirely.
		/// </summary>
		private void ApplyProjectTrackingInfo(Project project, 
			ProjectTrackingXml.project projectTrackingInfo) {
			//
			// Process the information retrieved
			//
			
			// Run through each language and each file updating our data.
			foreach(ProjectTrackingXml.language xmlLanguage in projectTrackingInfo.targetlanguages) {
				foreach(ProjectTrackingXml.document xmlDocument in xmlLanguage.documents) {
					// Find the file
					Guid fileGuid = ParseProjectTrackingId(xmlDocument.id);
					ProjectFile projectFile;
					LanguageFile xmlLanguageFile;
					if (project.GetXmlLanguageFile(fileGuid, out projectFile, out xmlLanguageFile) == false)
						continue;

					// See if anything has changed by comparing the date and time of the 
					// last modification.
					IFileStatus fileStatus = project.WorkflowImpl.GetFileStatusByInternalName(xmlDocument.status.name);
					if (fileStatus == null)
						continue;
					DateTime lastModified = ParseProjectTrackingDateTime(xmlDocument.lastmodified.datetime);
					// Only the newest file version is compared and updated.
					FileVersion fileVersion = xmlLanguageFile.FileVersions[xmlLanguageFile.FileVersions.Count - 1];
					// The status is appended only when the server's time is strictly later than
					// the latest local status date, so applying the same data twice adds nothing.
					// The untranslated count is taken from the server only in that case.
					if (fileVersion.LatestStatus.Date < lastModified) {
						// If the status has changed, the word count information is never set
						// so this means the method always has to be updated.
                        fileVersion.AddFileStatus(fileStatus.Guid, lastModified);
						xmlLanguageFile.WordCountInformation.Untranslated = xmlDocument.words.untranslated;
					}

					// Update the owner from the server
					User owner = project.ServerImpl.GetXmlUser(xmlDocument.owner.user);
					if (owner == null) {
						// Create the file owner if they don't already exist
						owner = new User();
						owner.UserId = xmlDocument.owner.user;
						owner = project.ServerImpl.CreateOrUpdateUser(owner);
					} 
					// Update the other fields for the user.
					if (xmlDocument.owner.firstname != null || xmlDocument.owner.lastname != null)
						owner.FullName = CreateFullName(xmlDocument.owner.firstname, xmlDocument.owner.lastname);
					if (xmlDocument.owner.email != null)
						owner.Email = xmlDocument.owner.email;
					if (xmlDocument.owner.phone != null)
						owner.PhoneNumber = xmlDocument.owner.phone;
					// For every document not skipped, the owner id and the releasing flag are
					// always taken from the server, whether or not the status changed.
					xmlLanguageFile.CheckedOutTo = xmlDocument.owner.user;
					xmlLanguageFile.IsReleasingOwnership = xmlDocument.owner.dispatched;
				}
			}
		}


		/// <summary>
		/// Update the status of the files in the project tracking services.
		/// </summary>
		public void UpdateFileStatus(ILocalizableFile localizableFile, IUser user) {
			// Wraps the single file in a one-element array, so both overloads share one request
			// path.
			UpdateFileStatus(new ILocalizableFile[] {localizableFile}, user);
		}

		/// <summary>
		/// Update the status of the files in the project tracking services.
		/// </summary>
		public void UpdateFileStatus(ILocalizableFile[] localizableFiles, IUser user) {
			ProjectTrackingXml.projecttrackingupdatestatus xmlUpdateStatus = new ProjectTrackingXml.projecttrackingupdatestatus();

			// Set up the project id.
			xmlUpdateStatus.projectid = CreateProjectTrackingId(localizableFiles[0].Project.Guid);

			// Add each document
			foreach (ILocalizableFile localizableFile in localizableFiles) {
				// Set up the document and add it.
				ProjectTrackingXml.updatestatusDocument document = new ProjectTrackingXml.updatestatusDocument();
				document.id = CreateProjectTrackingId(localizableFile.Guid);

				// Status.
				document.status = new ProjectTrackingXml.documentStatus();
				document.status.name = ((FileStatus)localizableFile.Status).InternalName;

				// Last modified
				document.lastmodified = new documentLastModified();
				// The revision's status date is converted to UTC and then formatted as a 14-digit
				// timestamp.
				document.lastmodified.datetime = CreateProjectTrackingDateTime(((FileRevision)localizableFile.LatestRevision).StatusDate.ToUniversalTime());
                // The modifier sent is the server's current user, whereas
                // CreateProjectTrackingDocument sends the revision's creator.
                document.lastmodified.user = CreateProjectTrackingUser(this._server.CurrentUser);
				string firstName, lastName;
                ParseFullName(this._server.CurrentUser.FullName, out firstName, out lastName);
				document.lastmodified.firstname = firstName;
				document.lastmodified.lastname = lastName;
                document.lastmodified.email = this._server.CurrentUser.Email;
                document.lastmodified.phone = this._server.CurrentUser.PhoneNumber;

				// Word counts
				ITranslatableFile translatableFile = localizableFile as ITranslatableFile;
				// Only translatable files get a words element, and it carries only the
				// untranslated count.
				if (translatableFile != null) {
					document.words = new wordsUpdate();
					document.words.untranslated = translatableFile.WordCount.Untranslated;
				}

				// Set up the document.
				xmlUpdateStatus.document.Add(document);
			}

			// Send the status to the service.
			try {
				// Only SoapException is translated here; other exception types reach the caller
				// unchanged.
				Service.UpdateStatus(xmlUpdateStatus.Serialize());
			}catch(SoapException ex) {
				throw TranslateException(ErrorMessages.ProjectTrackingHelper_FileStatusUpdateFailed, ex);
			}
		}

		/// <summary>
		/// Update the owner of a file in the project tracking services.
		/// </summary>
		public void UpdateFileOwner(LocalizableFile localizableFile, IUser owner, bool isReleasingOwnership) {
			// Wraps the single file in a one-element array and delegates to the array overload.
			UpdateFileOwner(new LocalizableFile[] {localizableFile}, owner, isReleasingOwnership);
		}

		/// <summary>
		/// Update the owner of multiple files in the project tracking services.
		/// </summary>
		public void UpdateFileOwner(LocalizableFile[] localizableFiles, IUser owner, bool isReleasingOwnership) {
			_log.DebugFormat("UpdateFileOwner: fileCount={0}, owner={1}", localizableFiles.Length, owner.UserId);

			// An empty array sends nothing and makes no service call.
			if (localizableFiles.Length > 0) {
				ProjectTrackingXml.projecttrackingupdateowner xmlUpdateOwner = new ProjectTrackingXml.projecttrackingupdateowner();
				xmlUpdateOwner.projectid = CreateProjectTrackingId(localizableFiles[0].Project.Guid);

				// Set up the owner of the files.
				xmlUpdateOwner.owner = new Garletor.ProjectApi.Implementation.ProjectTrackingXml.owner();
				xmlUpdateOwner.owner.user = CreateProjectTrackingUser(owner);
				// The ownership time is the current UTC time, not a date taken from a file.
				xmlUpdateOwner.owner.datetime = CreateProjectTrackingDateTime(DateTime.UtcNow);
				xmlUpdateOwner.owner.dispatched = isReleasingOwnership;
				string firstName, lastName;
				ParseFullName(owner.FullName, out firstName, out lastName);
				xmlUpdateOwner.owner.firstname = firstName;
				xmlUpdateOwner.owner.lastname = lastName;
				xmlUpdateOwner.owner.email = owner.Email;
				xmlUpdateOwner.owner.phone = owner.PhoneNumber;

				// Add each document
				foreach (LocalizableFile localizableFile in localizableFiles) {
					updateOwnerDocument document = new updateOwnerDocument();
					// Documents carry only their ids; the owner details are sent once for the
					// whole request.
					document.id = CreateProjectTrackingId(localizableFile.Guid);
					xmlUpdateOwner.documents.Add(document);
				}

				try {
					Service.UpdateOwner(xmlUpdateOwner.Serialize());
				}catch(Exception ex) {
					throw TranslateException(ErrorMessages.ProjectTrackingHelper_FileOwnerUpdateFailed, ex);
				}
			}
		}
				

		/// <summary>
		/// Determine whether the given project exists on the server.
		/// </summary>
		public bool DoesProjectExist(Guid projectGuid) {
			_log.DebugFormat("DoesProjectExist: project={0}", projectGuid);

			try {
				// Uses the same braced-GUID id form as CreateProject, so a project created here
				// can be found again.
				return Service.DoesProjectExist(CreateProjectTrackingId(projectGuid));
			}catch (Exception ex) {
				throw TranslateException(ErrorMessages.ProjectTrackingHelper_FailedToCheckProjectExists, ex);
			}
		}

		/// <summary>
		/// Update a project in the project tracking services.
		/// </summary>
		/// <param name="project">The stub project.</param>
		public void UpdateProject(Project project) {
			_log.DebugFormat("UpdateProject: project={0}", project.Name);

			// Builds the same full description as CreateProject but sends it to the update
			// operation.
			ProjectTrackingXml.project ptProject = CreateProjectTrackingInfo(project, true, true, true);
			string xml = ptProject.Serialize();
			
			try {
				Service.UpdateProject(ptProject.id, xml);
			}catch(Exception ex) {
				throw TranslateException(ErrorMessages.ProjectTrackingService_FailedToCreateProject, ex);
			}
		}
		
		/// <summary>
		/// Creates project tracking info.
		/// </summary>
		private ProjectTrackingXml.project CreateProjectTrackingInfo(Project project, 
			bool includeStatuses, bool includeSourceLanguage, bool includeFiles) {

			// Each flag controls one optional section. Both callers in this class pass true for
			// all three.
			string projectId = CreateProjectTrackingId(project.Guid);
			ProjectTrackingXml.project ptProject = new ProjectTrackingXml.project();
			ptProject.id = projectId;
			ptProject.name = project.Name;
			ptProject.createdby = CreateProjectTrackingUser(project.CreatedBy);
			ptProject.version = ProjectTrackingHelper.PROJECTTRACKINGINFO_VERSION;
			// DateTime.MaxValue means "no due date", and then the element stays unset. Otherwise
			// the due date is sent in UTC at minute precision, as 12 digits.
			if (project.DueDate != DateTime.MaxValue)
				ptProject.duedate = CreateProjectTrackingDueDate(project.DueDate.ToUniversalTime());
			
			if (includeSourceLanguage) {
				ptProject.sourcelanguage = new ProjectTrackingXml.sourcelanguage();
				ptProject.sourcelanguage.lc = project.SourceLanguage.IsoCode;
				ptProject.sourcelanguage.description = project.SourceLanguage.GetEnglishLanguageNameFromLcid();
			}

			if (includeStatuses) {
				// Lists every workflow status by internal name. These are the same names that
				// ApplyProjectTrackingInfo later resolves through GetFileStatusByInternalName.
				foreach(IFileStatus fileStatus in project.Workflow.FileStatuses) {
					FileStatus st = (FileStatus)fileStatus;
					ProjectTrackingXml.status status = new ProjectTrackingXml.status();
					status.name = st.InternalName;
					ptProject.statuses.Add(status);
				}
			}

			if (includeFiles) {
				// Adds one language element per target language, each holding a document for every
				// localizable file of that language.
				foreach (Language language in project.TargetLanguages) {
					ProjectTrackingXml.language xmlLanguage = CreateProjectTrackingTargetLanguage(language);

					ILocalizableFile[] localizableFiles = project.GetLocalizableFiles(language);
				
					foreach (ILocalizableFile localizableFile in localizableFiles) {
						ProjectTrackingXml.document document = CreateProjectTrackingDocument(localizableFile);
						xmlLanguage.documents.Add(document);
					}
					ptProject.targetlanguages.Add(xmlLanguage);
				}

			}
			return ptProject;
		}
		


		/// <summary>
		/// Creates project tracking target language from a Language object.
		/// </summary>
		/// <param name="targetLanguage">The language to create.</param>
		/// <returns>The created ProjectTrackingXml.language object.</returns>
		private Garletor.ProjectApi.Implementation.ProjectTrackingXml.language CreateProjectTrackingTargetLanguage(
			Language targetLanguage) {
			// Pairs the ISO code with the English language name derived from the language's LCID.
			return new Garletor.ProjectApi.Implementation.ProjectTrackingXml.language {lc = targetLanguage.IsoCode, description = targetLanguage.GetEnglishLanguageNameFromLcid()};
		}

		/// <summary>
		/// Creates project tracking document from localizable file.
		/// </summary>
		/// <param name="localizableFile">The localizable file to create a document element from.</param>
		/// <returns>The created ProjectTrackingXml.document.</returns>
		private ProjectTrackingXml.document CreateProjectTrackingDocument(ILocalizableFile localizableFile) {
			// Describes one file: id, name, folder, status, current owner, last modification and,
			// for translatable files, word counts.
			ProjectTrackingXml.document document = new ProjectTrackingXml.document();
			// Set up the properties of the document element.
			document.id = CreateProjectTrackingId(localizableFile.Guid);
			document.name = localizableFile.LatestRevision.Filename;
			// Requires the file to also implement ILanguageFile; otherwise the cast throws
			// InvalidCastException.
			document.path = ((ILanguageFile)localizableFile).FolderInProject;
			// Set up the status element.
			document.status = new ProjectTrackingXml.documentStatus();
			document.status.name = ((FileStatus)localizableFile.Status).InternalName;


			// Set up the owner of the file.
			document.owner = new Garletor.ProjectApi.Implementation.ProjectTrackingXml.owner();
			// The owner's name, email and phone are read from this user below, so a file needs a
			// non-null checked-out user here.
			IUser checkedOutTo = localizableFile.CheckedOutTo;
			document.owner.user = CreateProjectTrackingUser(checkedOutTo);
			// The owner time is the current UTC time, while lastmodified below uses the revision's
			// status date.
			document.owner.datetime = CreateProjectTrackingDateTime(DateTime.UtcNow);
			document.owner.dispatched = localizableFile.IsReleasingOwnership;
			string firstName, lastName;
			ParseFullName(checkedOutTo.FullName, out firstName, out lastName);
			document.owner.firstname = firstName;
			document.owner.lastname = lastName;
			document.owner.email = checkedOutTo.Email;
			document.owner.phone = checkedOutTo.PhoneNumber;

			// Set up the last modified element.
			document.lastmodified = new Garletor.ProjectApi.Implementation.ProjectTrackingXml.documentLastModified();
			document.lastmodified.datetime = CreateProjectTrackingDateTime(((FileRevision)localizableFile.LatestRevision).StatusDate.ToUniversalTime());
			document.lastmodified.user = CreateProjectTrackingUser(localizableFile.LatestRevision.CreatedBy);
			ParseFullName(localizableFile.LatestRevision.CreatedBy.FullName, out firstName, out lastName);
			document.lastmodified.firstname = firstName;
			document.lastmodified.lastname = lastName;
			document.lastmodified.email = localizableFile.LatestRevision.CreatedBy.Email;
			document.lastmodified.phone = localizableFile.LatestRevision.CreatedBy.PhoneNumber;

			// Set up the language specific properties.
			ITranslatableFile translatableFile = localizableFile as ITranslatableFile;
			if (translatableFile != null) {
				IWordCountInformation wci = translatableFile.WordCount;
				document.words = new ProjectTrackingXml.words();

				document.words.contexttm = wci.MatchesContextTm;
				// fuzzy is the sum of the four fuzzy bands, sent alongside each band. For example,
				// 10 + 5 + 3 + 2 gives 20.
				document.words.fuzzy = wci.MatchesFuzzy1 + wci.MatchesFuzzy2 +
					wci.MatchesFuzzy3 + wci.MatchesFuzzy4;
                document.words.fuzzy1 = wci.MatchesFuzzy1;
				document.words.fuzzy2 = wci.MatchesFuzzy2;
				document.words.fuzzy3 = wci.MatchesFuzzy3;
				document.words.fuzzy4 = wci.MatchesFuzzy4;
				document.words.hundred = wci.Matches100;
				document.words.nomatch = wci.NoMatches;
				document.words.repetitions = wci.Repetitions;
				document.words.total = wci.Total;
				document.words.untranslated = wci.Untranslated;
				// The translated count is derived as total minus untranslated. For example, a
				// total of 120 with 30 untranslated gives 90.
				document.words.translated = wci.Total - wci.Untranslated;
			}

			return document;
		}
		
		/// <summary>
		/// Guid.ToString() gives the hyphenated form without braces, so braces are added around it.
		/// The Guid(string) constructor in ParseProjectTrackingId accepts this braced form, so ids
		/// round-trip.
		/// </summary>
		private string CreateProjectTrackingId(Guid guid) {
			return '{' + guid.ToString() + '}';
		}

		private Guid ParseProjectTrackingId(string id) {
			return new Guid(id);
		}
		
		/// <summary>
		/// Appends the year as is and pads month and day to two digits, giving the 8-character
		/// day-precision form.
		/// </summary>
		private string CreateProjectTrackingDate(DateTime date) {
			StringBuilder sb = new StringBuilder();
			sb.Append(date.Year);
			Append2Digits(sb, date.Month);
			Append2Digits(sb, date.Day);
			return sb.ToString();
		}

		/// <summary>
		/// Appends hour and minute to the day form, giving the 12-character minute-precision form.
		/// </summary>
		private string CreateProjectTrackingDueDate(DateTime date) {
			StringBuilder sb = new StringBuilder();
			sb.Append(date.Year);
			Append2Digits(sb, date.Month);
			Append2Digits(sb, date.Day);
			Append2Digits(sb, date.Hour);
			Append2Digits(sb, date.Minute);
			return sb.ToString();
		}

		/// <summary>
		/// Gives the 14-character second-precision form that matches SECOND_PRECISION_LENGTH;
		/// callers pass UTC values.
		/// </summary>
		private string CreateProjectTrackingDateTime(DateTime date) {
			StringBuilder sb = new StringBuilder();
			sb.Append(date.Year);
			Append2Digits(sb, date.Month);
			Append2Digits(sb, date.Day);
			Append2Digits(sb, date.Hour);
			Append2Digits(sb, date.Minute);
			Append2Digits(sb, date.Second);
			return sb.ToString();
		}

		/// <summary>
		/// Any non-digit text causes a FormatException, which is rethrown as a ProjectApiException.
		/// Out-of-range parts, such as month 13, make the DateTime constructor throw
		/// ArgumentOutOfRangeException, which is not caught here.
		/// </summary>
		private DateTime ParseProjectTrackingDateTime(string s) {
			try {
				if (s.Length != SECOND_PRECISION_LENGTH && s.Length != MINUTE_PRECISION_LENGTH && s.Length != DAY_PRECISION_LENGTH)
					throw new ProjectApiException(String.Format(ErrorMessages.ProjectTrackingHelper_InvalidDateTime, s));
				int year = Convert.ToInt32(s.Substring(0, 4));
				int month = Convert.ToInt32(s.Substring(4, 2));
				int day = Convert.ToInt32(s.Substring(6, 2));
				// With 8 characters, hour and minute are 0, so the result is midnight. With 12 or
				// 14 characters, hour comes from indexes 8–9 and minute from indexes 10–11.
				int hour = s.Length > DAY_PRECISION_LENGTH ? Convert.ToInt32(s.Substring(8, 2)) : 0;
				int minute = s.Length > DAY_PRECISION_LENGTH ? Convert.ToInt32(s.Substring(10, 2)) : 0;
				// Seconds start at index 12, which equals MINUTE_PRECISION_LENGTH, and are read
				// only from a 14-character string.
				int second = s.Length > MINUTE_PRECISION_LENGTH ? Convert.ToInt32(s.Substring(MINUTE_PRECISION_LENGTH, 2)) : 0;
				// The result is marked as UTC, matching the UTC values that the Create methods
				// format.
				return new DateTime(year, month, day, hour, minute, second, DateTimeKind.Utc);
			}catch(FormatException) {
				throw new ProjectApiException(String.Format(ErrorMessages.ProjectTrackingHelper_InvalidDateTime, s));
			}
		}

		/// <summary>
		/// Pads to two digits, so 7 becomes "07" while 12 stays "12".
		/// </summary>
		private void Append2Digits(StringBuilder sb, int value) {
			if (value < 10)
				sb.Append('0');
			sb.Append(value);
		}
		
		/// <summary>
		/// The user id is the identity sent to the service; a null user throws here.
		/// </summary>
		private string CreateProjectTrackingUser(IUser user) {
			return user.UserId;
		}

		/// <summary>
		/// Splits at the first space, so "A B C" gives "A" and "B C", and "A" gives "A" and "". A
		/// null name gives two empty strings.
		/// </summary>
		private void ParseFullName(string fullName, out string firstName, out string lastName) {
			if (fullName == null) {
				firstName = "";
				lastName = "";
			} else {
				int sep = fullName.IndexOf(' ');
				if (sep != -1) {
					firstName = fullName.Substring(0, sep);
					lastName = fullName.Substring(sep + 1);
				} else {
					firstName = fullName;
					lastName = "";
				}
			}
		}

		/// <summary>
		/// Returns null only when both parts are null or empty. Otherwise it joins them with one
		/// space, so "A" and "B" give "A B", which ParseFullName splits back.
		/// </summary>
		private string CreateFullName(string firstName, string lastName) {
			if (firstName == null || firstName == "") {
				if (lastName == null || lastName == "") {
					return null;
				}
			}
			return String.Format("{0} {1}", firstName, lastName);
		}

		/// <summary>
		/// Picks the most useful message for the failure and formats it into errorMessage's {0}
		/// placeholder.
		/// </summary>
		private ServerConnectionException TranslateException(string errorMessage, Exception ex) {
			string message = ex.Message;

			// This test must come before the SoapException test, because SoapHeaderException
			// derives from SoapException. Header faults throw a LogonFailedException from here
			// instead of returning, and the fault code's string form picks the logon failure type.
			if (ex is System.Web.Services.Protocols.SoapHeaderException) {
				string code = ((SoapHeaderException)ex).Code.ToString();
				if (code == "InvalidUsername") {
					throw new LogonFailedException(LogonFailedExceptionType.InvalidUsername, 
						ErrorMessages.RemoteServer_ProjectTrackingService_InvalidUserName, ex);
				} else if(code == "InvalidPassword") {
					throw new LogonFailedException(LogonFailedExceptionType.InvalidPassword, 
						ErrorMessages.RemoteServer_ProjectTrackingService_InvalidPassword, ex);
				} else {
					throw new LogonFailedException(LogonFailedExceptionType.Unknown, 
						String.Format(ErrorMessages.RemoteServer_ProjectTrackingService_FailedToConnect, ex.Message), ex);
				}
			} else if (ex is SoapException) {
				SoapException se = (SoapException)ex;
				// When the fault detail has a Message child, its text replaces the exception's own
				// message.
				if (se.Detail != null) {
					XmlNode messageNode = se.Detail.SelectSingleNode("Message");
					if (messageNode != null)
						message = messageNode.InnerText;
				}
			} else if (ex is SocketException) {
				message = GetSocketExceptionString((SocketException)ex);
			} else if (ex is WebException) {
				message = ex.Message;
			}

			// errorMessage is a format string whose {0} receives the chosen message.
			return new ServerConnectionException(this._server, String.Format(errorMessage, message), ex);
		}

		/// <summary>
		/// Two specific socket error codes map to resource messages; any other code falls back to
		/// the exception's own message.
		/// </summary>
		public static string GetSocketExceptionString(SocketException ex) {
			switch(ex.ErrorCode) {
				case 10061:
					return ErrorMessages.ProjectTrackingHelper_SocketException_ConnectionRefused;
				case 11001:
					return ErrorMessages.ProjectTrackingHelper_SocketException_HostNotFound;
				default:
					return ex.Message;
			}
		}
	}
}
