/*
 * Holds the descriptive state of a view part reference: a fixed identifier plus a name,
 * description, shortcut key, icon and availability flag. Each settable property stores the new
 * value first and then raises its own change event with this reference as the argument, so
 * handlers already read the updated value. No setter compares against the old value, so assigning
 * an unchanged value still raises the event. Whether the part is initialized, and the part itself,
 * are left to subclasses.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Garletor.Desktop.Platform
{
    public abstract class AbstractViewPartReference : IViewPartReference
    {
        private string _name;
        private string _description;
        private readonly string _id;
        private Icon _icon;
        private Keys _shortCut;
        /// <summary>
        /// Starts as true, so a new reference counts as available until a caller sets it otherwise.
        /// </summary>
        private bool _available = true;

        protected AbstractViewPartReference(string id)
        {
            _id = id;
        }

        public event ViewPartReferenceEventHandler AvailableChanged;
        public event ViewPartReferenceEventHandler NameChanged;
        public event ViewPartReferenceEventHandler DescriptionChanged;
        public event ViewPartReferenceEventHandler ShortcutChanged;
        public event ViewPartReferenceEventHandler IconChanged;

        /// <summary>
        /// Set only in the constructor and has no change event, though a subclass may override the
        /// getter.
        /// </summary>
        public virtual string Id => _id;

        public virtual string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                if (NameChanged != null)
                {
                    NameChanged(this);
                }
            }
        }

        public virtual string Description
        {
            get { return _description; }
            set
            {
                _description = value;
                if (DescriptionChanged != null)
                {
                    DescriptionChanged(this);
                }
            }
        }

        public virtual Keys Shortcut
        {
            get { return _shortCut; }
            set
            {
                _shortCut = value;
                if (ShortcutChanged != null)
                {
                    ShortcutChanged(this);
                }
            }
        }

        public virtual Icon Icon
        {
            get { return _icon; }
            set
            {
                _icon = value;
                if (IconChanged != null)
                {
                    IconChanged(this);
                }
            }
        }

        public virtual bool Available
        {
            get { return _available; }
            set
            {
                _available = value;
                if (AvailableChanged != null)
                {
                    AvailableChanged(this);
                }
            }
        }

        public abstract bool IsInitialized { get; }
        public abstract IViewPart ViewPart { get; }
    }
}
