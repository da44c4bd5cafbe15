using System;
using System.Drawing;
using Garletor.Desktop.Platform.Implementation;

namespace Garletor.Desktop.Platform.Wizard
{
	/// <summary>
	/// Describes a <see cref="IWizardPage{TWizardData}"/> registered via extensibility.
	/// </summary>
	/// <typeparam name="TWizardData">The type of data handled by the wizard page.</typeparam>
	/// <typeparam name="TWizardPage">The type of wizard page.</typeparam>
	public class WizardPageReference<TWizardData, TWizardPage> : IWizardPageReference<TWizardData> where TWizardData: IWizardData where TWizardPage : IWizardPage<TWizardData>, new()
	{
		#region Private fields

		/// <summary>
		/// Only the help topic can change after construction; the id, name, description and icon
		/// are fixed.
		/// </summary>
		private string _id;
		private string _name;
		private string _description;
		private Icon _icon;
		private string _helpTopic;
		private IWizardPage<TWizardData> _lazyWizardPage;

		#endregion

		#region Public methods

		/// <summary>
		/// Initializes an instance of the <see cref="WizardPageReference&lt;TWizardData, TWizardPage&gt;"/> class.
		/// </summary>
		/// <param name="id">The id of the wizard page.</param>
		/// <param name="name">The name of the wizard page.</param>
		/// <param name="description">The description of the wizard page.</param>
		/// <param name="icon">The icon of the wizard page.</param>
		/// <param name="helpTopic">The help topic for the wizard page.</param>
		/// <param name="isAvailableByDefault">Whether the wizard page is available by default.</param>
		public WizardPageReference( String id, String name, String description, Icon icon, String helpTopic, bool isAvailableByDefault)
		{
			_id = id;
			_name = name;
			_description = description;
			_icon = icon;
			// A null help topic falls back to the wizard's topic. The four-argument overload
			// always passes null.
			_helpTopic = helpTopic;
			// This is get-only and set only here. Both shorter overloads pass true.
			IsAvailableByDefault = isAvailableByDefault;
		}

		/// <summary>
		/// Initializes an instance of the <see cref="WizardPageReference&lt;TWizardData, TWizardPage&gt;" /> class.
		/// </summary>
		/// <param name="id">The id of the wizard page.</param>
		/// <param name="name">The name of the wizard page.</param>
		/// <param name="description">The description of the wizard page.</param>
		/// <param name="icon">The icon of the wizard page.</param>
		/// <param name="helpTopic">The help topic for the wizard page.</param>
		public WizardPageReference(String id, String name, String description, Icon icon, String helpTopic) :
			this( id, name, description, icon, helpTopic, true )
		{
		}

		/// <summary>
		/// Initializes an instance of the <see cref="WizardPageReference&lt;TWizardData, TWizardPage&gt;"/> class.
		/// </summary>
		/// <param name="id">The id of the wizard page.</param>
		/// <param name="name">The name of the wizard page.</param>
		/// <param name="description">The description of the wizard page.</param>
		/// <param name="icon">The icon of the wizard page.</param>
		public WizardPageReference(String id, String name, String description, Icon icon) :
			this(id, name, description, icon, null, true)
		{
		}

		/// <summary>
		/// <para type="description">The identifier of wizard page.</para>
		/// </summary>
		public String Id
		{
			get
			{
				return _id;
			}
		}

		/// <summary>
		/// <para type="description">The name of wizard page.</para>
		/// </summary>
		public String Name
		{
			get
			{
				return _name;
			}
		}

		/// <summary>
		/// <para type="description">The description of wizard page.</para>
		/// </summary>
		public String Description
		{
			get
			{
				return _description;
			}
		}

		/// <summary>
		/// <para type="description">The icon of wizard page.</para>
		/// </summary>
		public Icon Icon
		{
			get
			{
				return _icon;
			}
		}

		/// <summary>
		/// <para type="description">The help topic specified for the wizard page</para>
		/// <para>If this property is <c>null</c> the help topic specified by the wizard will be used (the value returned by <see cref="WizardBase{TPageInterface}.HelpTopic" />).</para>
		/// </summary>
		public String HelpTopic
		{
			get
			{
				return _helpTopic;
			}
			set
			{
				_helpTopic = value;
			}
		}

		/// <inheritdoc />
		public bool IsAvailableByDefault { get; }
		#endregion

		#region IWizardPageReference<TWizardData> Members

		/// <summary>
		/// The <see cref="IWizardPage{TWizardData}"/> instance, which must be created when first used.
		/// </summary>
		public virtual IWizardPage<TWizardData> WizardPage
		{
			get
			{
				// The page is created on the first read, so even a read of WizardPage instantiates
				// it. Use IsInitialized to check without creating it.
				if ( _lazyWizardPage == null )
				{
					_lazyWizardPage = new TWizardPage();
				}
				return _lazyWizardPage;
			}
		}

		/// <summary>
		/// <c>true</c> if the <see cref="WizardPage"/> is initialized; <c>false</c> otherwise.
		/// </summary>
		public bool IsInitialized
		{
			get
			{
				// This lets callers test for the page without triggering its creation.
				return _lazyWizardPage != null;
			}
		}

		#endregion

		#region IDisposable Members

		public void Dispose()
		{
			// A reference whose page was never read disposes nothing.
			if ( _lazyWizardPage != null )
			{
				_lazyWizardPage.Dispose();
			}
		}

		#endregion

	}
}
