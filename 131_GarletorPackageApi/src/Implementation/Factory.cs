/*
 * Builds the Package API's implementation objects, each wrapping one parsed XML element.
 * CreateApplication is the only public entry point. It hands this factory to the new Application.
 * The internal methods take the owning Package or Organization along with the XML node, so each
 * object gets its parent at construction. The factory has no fields and does no checks, so each
 * argument reaches the constructor as given, and every call returns a new instance.
 */
using Garletor.PackageApi.Xml;


namespace Garletor.PackageApi.Implementation
{
	/// <summary>
	/// Factory class for the Package API.
	/// This class is only intended to be used by the implementation.
	/// </summary>
	public class Factory : IApplicationFactory
	{
		#region IApplicationFactory Members
		/// <summary>
		/// The new Application receives this same factory instance, and a fresh Application is
		/// returned on each call.
		/// </summary>
		public IApplication CreateApplication()
		{
			return new Application(this);
		}
		#endregion

		#region Internal methods
		/// <summary>
		/// This overload builds a Package from its application alone, while the next one also
		/// passes a file name to the Package constructor.
		/// </summary>
		internal Package CreatePackage(Application application)
		{
			return new Package(application);
		}

		internal Package CreatePackage(Application application, string filename)
		{
			return new Package(application, filename);
		}

		internal PackageFile CreatePackageFile(Package package, File fileXml)
		{
			return new PackageFile(package, fileXml);
		}

		/// <summary>
		/// An unqualified Organization here means the implementation type, because names in the
		/// enclosing namespace take precedence over those imported by the using directive, so the
		/// Xml. prefix is needed to reach the parsed element type.
		/// </summary>
		internal Organization CreateOrganization(Package package, Xml.Organization organizationXml)
		{
			return new Organization(package, organizationXml);
		}

		/// <summary>
		/// Projects, like configurations below, are parented to an Organization rather than
		/// directly to the Package.
		/// </summary>
		internal Project CreateProject(Organization organization, Xml.Project projectXml)
		{
			return new Project(organization, projectXml);
		}

		internal Configuration CreateConfiguration(Organization organization, Xml.Configuration configurationXml)
		{
			return new Configuration(organization, configurationXml);
		}

		internal LanguagePair CreateLanguagePair(Package package, Xml.LanguagePair languagePairXml)
		{
			return new LanguagePair(package, languagePairXml);
		}

		internal ContentType CreateContentType(Package package, Xml.ContentType contentTypeXml)
		{
			return new ContentType(package, contentTypeXml);
		}

		internal SourceItem CreateSourceItem(Package package, Xml.SourceItem sourceItemXml)
		{
			return new SourceItem(package, sourceItemXml);
		}

		internal TargetItem CreateTargetItem(Package package, Xml.TargetItem targetItemXml)
		{
			return new TargetItem(package, targetItemXml);
		}

		/// <summary>
		/// This wrapper takes no parent and gets only its XML node, as do RemoteConnection and
		/// TermbaseIndexMapping.
		/// </summary>
		internal WordCountInformation CreateWordCountInformation(Xml.WordCountInformation wordCountInformationXml)
		{
			return new WordCountInformation(wordCountInformationXml);
		}

		internal NonTranslatableAssets CreateNonTranslatableAssets(Package package, Xml.NonTranslatableAssets nonTranslatableAssetsXml)
		{
			return new NonTranslatableAssets(package, nonTranslatableAssetsXml);
		}

		internal ReferenceFile CreateReferenceFile(Package package, Xml.LocalFile referenceFileXml)
		{
			return new ReferenceFile(package, referenceFileXml);
		}

		/// <summary>
		/// Reports wrap the same Xml.LocalFile element type as reference files, and only the
		/// returned wrapper type differs.
		/// </summary>
		internal Report CreateReport(Package package, Xml.LocalFile reportXml)
		{
			return new Report(package, reportXml);
		}

		internal ResourceFile CreateResourceFile(Package package, Xml.ResourceFile resourceFileXml)
		{
			return new ResourceFile(package, resourceFileXml);
		}

        internal LocalTM CreateLocalTM(Package package, Xml.LocalTM localTMXml)
        {
            return new LocalTM(package, localTMXml);
        }

        internal RemoteTM CreateRemoteTM(Package package, Xml.RemoteTM remoteTMXml)
        {
            return new RemoteTM(package, remoteTMXml);
        }

        internal RemoteConnection CreateRemoteConnection(Xml.RemoteConnection remoteConnectionXml)
        {
            return new RemoteConnection(remoteConnectionXml);
        }

        internal LocalTermbase CreateLocalTermbase(Package package, Xml.LocalTermbase localTermbaseXml)
        {
            return new LocalTermbase(package, localTermbaseXml);
        }

        internal RemoteTermbase CreateRemoteTermbase(Package package, Xml.RemoteTermbase remoteTermbaseXml)
        {
            return new RemoteTermbase(package, remoteTermbaseXml);
        }

        internal TermbaseIndexMapping CreateTermbaseIndexMapping(Xml.TermbaseIndexMapping termbaseIndexMapping)
        {
            return new TermbaseIndexMapping(termbaseIndexMapping);
        }
		#endregion
	}
}
