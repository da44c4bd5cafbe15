using System.Drawing;
using System.Windows.Forms;

namespace Garletor.MultiTerm.Desktop.Platform
{
	/// <summary>
	/// Represents a reference to an view part.
	/// </summary>
	/// <typeparam name="T">The type of the view part.</typeparam>
	public class ViewPartReference<T> : IViewPartReference where T : IViewPart, new()
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ViewPartReference&lt;T&gt;"/> class.
		/// </summary>
		/// <param name="id">The unique ID of the view part.</param>
		public ViewPartReference( string id )
		{
			// Only the ID is stored here. Name, description and icon start null, the shortcut
			// starts as Keys.None, and Available starts true.
			_id = id;
		}

		#region IViewPartReference

		/// <summary>
		/// Occurs when the Available property is changed.
		/// </summary>
		public event ViewPartReferenceEventHandler AvailableChanged;

		/// <summary>
		/// Occurs when the Name property is changed.
		/// </summary>
		public event ViewPartReferenceEventHandler NameChanged;

		/// <summary>
		/// Occurs when the Description property is changed.
		/// </summary>
		public event ViewPartReferenceEventHandler DescriptionChanged;

		/// <summary>
		/// Occurs when the Shortcut property is changed.
		/// </summary>
		public event ViewPartReferenceEventHandler ShortcutChanged;

		/// <summary>
		/// Occurs when the Icon property is changed.
		/// </summary>
		public event ViewPartReferenceEventHandler IconChanged;

		/// <summary>
		/// Gets or sets the unique ID of the view part.
		/// </summary>
		public string Id
		{
			get { return _id; }
			// Changing the ID raises no event.
			set { _id = value; }
		}

		/// <summary>
		/// Gets or sets the name of the view part.
		/// </summary>
		public string Name
		{
			get { return _name; }

			set
			{
				// The value is stored before the event, so handlers read the new value. The event
				// fires even when the value is unchanged, and the same holds for the other
				// setters.
				_name = value;
				if ( NameChanged != null )
				{
					NameChanged( this );
				}
			}
		}

		/// <summary>
		/// Gets or sets the description of the view part.
		/// </summary>
		public string Description
		{
			get { return _description; }

			set
			{
				_description = value;
				if ( DescriptionChanged != null )
				{
					DescriptionChanged( this );
				}
			}
		}

		/// <summary>
		/// Gets or sets the keyboard shortcut for showing the view.
		/// </summary>
		public Keys Shortcut
		{
			get { return _shortCut; }

			set
			{
				_shortCut = value;
				if ( ShortcutChanged != null )
				{
					ShortcutChanged( this );
				}
			}
		}

		/// <summary>
		/// Gets or sets the icon of the view part.
		/// </summary>
		public Icon Icon
		{
			get { return _icon; }

			set
			{
				_icon = value;
				if ( IconChanged != null )
				{
					IconChanged( this );
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the view part is available.
		/// </summary>
		public bool Available
		{
			get { return _available; }

			set
			{
				_available = value;
				if ( AvailableChanged != null )
				{
					AvailableChanged( this );
				}
			}
		}

		/// <summary>
		/// Gets a value indicating whether the view is initialized.
		/// This property does not initialize the view part.
		/// </summary>
		public bool IsInitialized
		{
			// False until ViewPart is first read.
			get { return _lazyViewPart != null; }
		}

		/// <summary>
		/// The view part instance.
		/// </summary>
		public IViewPart ViewPart
		{
			get
			{
				if ( _lazyViewPart == null )
				{
					// Created on first read with the parameterless constructor. If the constructor
					// throws, the field stays null and the next read tries again.
					_lazyViewPart = new T();
					// Runs after the field is set, so reading ViewPart inside the hook returns
					// this instance. If the hook throws, the instance is kept and the hook does
					// not run again.
					OnViewPartCreated( _lazyViewPart );
				}
				return _lazyViewPart;
			}
		}

		#endregion

		/// <summary>
		/// Triggered when an view part has been created.
		/// </summary>
		protected virtual void OnViewPartCreated( T viewPart )
		{
			// do nothing
		}

		#region Private Fields

		private string _id;
		private string _name;
		private string _description;
		private Icon _icon;
		private Keys _shortCut;
		private bool _available = true;
		private T _lazyViewPart;

		#endregion
	}
}
