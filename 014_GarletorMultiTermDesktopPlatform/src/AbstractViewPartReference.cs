using System.Drawing;
using System.Windows.Forms;


namespace Garletor.MultiTerm.Desktop.Platform
{
    /// <summary>
    /// Abstract implementation of IViewPartReference.
    /// </summary>
    public abstract class AbstractViewPartReference : IViewPartReference
    {
        /// <summary>
        /// Constructs a new AbstractViewPartReference object.
        /// </summary>
        /// <param name="id">The identifier associated with this reference.</param>
        protected AbstractViewPartReference(string id)
        {
            // The id is fixed here; Id has no setter, although subclasses may override the getter.
            _id = id;
        }

        #region Fields
        private string _id;
        private string _name;
        private string _description;
        private Icon _icon;
        private Keys _shortCut;
        /// <summary>
        /// References start out available for layouts until Available is set to false.
        /// </summary>
        private bool _available = true;
        #endregion

        #region IViewPartReference implementation

        /// <summary>
        /// Event that is raised when the availability of this view part reference changes.
        /// </summary>
        public event ViewPartReferenceEventHandler AvailableChanged;

        /// <summary>
        /// Event that is raised when the name of this view part reference changes.
        /// </summary>
        public event ViewPartReferenceEventHandler NameChanged;

        /// <summary>
        /// Event that is raised when the description of this view part reference changes.
        /// </summary>
        public event ViewPartReferenceEventHandler DescriptionChanged;

        /// <summary>
        /// Event that is raised when the shortcut of this view part reference changes.
        /// </summary>
        public event ViewPartReferenceEventHandler ShortcutChanged;

        /// <summary>
        /// Event that is raised when the icon of this view part reference changes.
        /// </summary>
        public event ViewPartReferenceEventHandler IconChanged;

        /// <summary>
        /// Gets the identifier data for this view part reference.
        /// </summary>
        public virtual string Id
        {
            get
            {
                return _id;
            }
        }

        /// <summary>
        /// Gets or sets the name of this view part reference.
        /// </summary>
        public virtual string Name
        {
            get
            {
                return _name;
            }
            set
            {
                // The field changes first, so handlers read the new value. The event fires on
                // every set, even when the value does not change.
                _name = value;

                if (NameChanged != null)
                {
                    NameChanged(this);
                }
            }
        }

        /// <summary>
        /// Gets or sets a brief description of this view part reference.
        /// </summary>
        public virtual string Description
        {
            get
            {
                return _description;
            }
            set
            {
                // Fires DescriptionChanged on every assignment, with no check for an equal value.
                _description = value;

                if (DescriptionChanged != null)
                {
                    DescriptionChanged(this);
                }
            }
        }

        /// <summary>
        /// Gets or sets the shortcut for the name.
        /// </summary>
        public virtual Keys Shortcut
        {
            get
            {
                return _shortCut;
            }
            set
            {
                // Fires ShortcutChanged on every assignment, even when the key combination is the
                // same.
                _shortCut = value;

                if (ShortcutChanged != null)
                {
                    ShortcutChanged(this);
                }
            }
        }

        /// <summary>
        /// Gets or sets the icon for this view part.
        /// </summary>
        public virtual Icon Icon
        {
            get
            {
                return _icon;
            }
            set
            {
                // The icon is stored by reference and not disposed here when it is replaced.
                _icon = value;

                if (IconChanged != null)
                {
                    IconChanged(this);
                }
            }
        }

        /// <summary>
        /// Indicates whether this view part reference is available for inclusion in a layout.
        /// </summary>
        public virtual bool Available
        {
            get
            {
                return _available;
            }
            set
            {
                // Fires AvailableChanged on every assignment, so setting the same value still
                // notifies listeners.
                _available = value;

                if (AvailableChanged != null)
                {
                    AvailableChanged(this);
                }
            }
        }

        /// <summary>
        /// Indicates whether the underlying <see cref="IViewPart"/> has been created.
        /// </summary>
        public abstract bool IsInitialized { get; }

        /// <summary>
        /// Gets the actual view part object for this reference.
        /// </summary>
        /// <returns>The associated <see cref="IViewPart"/> object</returns>
        public abstract IViewPart ViewPart { get; }

        #endregion
    }
}
