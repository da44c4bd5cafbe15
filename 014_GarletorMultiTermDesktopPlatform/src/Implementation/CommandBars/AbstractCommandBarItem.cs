using System.ComponentModel;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using System.Windows.Forms;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars
{
	/// <summary>
	/// Represents the base class of all command bar items.
	/// </summary>
	public abstract class AbstractCommandBarItem : ICommandBarItem
	{
		private string _id;
		private bool _enabled = true;
		private bool _visible = true;
		private ICommandBar _parent;

		/// <summary>
		/// Initializes a new instance of the <see cref="AbstractCommandBarItem"/> class.
		/// </summary>
		/// <param name="id">The ID of the item.</param>
		public AbstractCommandBarItem(string id)
		{
			// A null ID is rejected here, so Id is never null afterwards.
			Validation.NotNull(id, "id");
			_id = id;
		}

		#region ICommandBarItem members

		/// <summary>
		/// Gets the ID of this item.
		/// </summary>
		public string Id
		{
			get { return _id; }
		}


		/// <summary>
		/// Hidden from IntelliSense; null means no value has been set.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public CustomizationType? CustomizationType { get; set; }


		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool? IsCustomItem { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this item is enabled. Default implementation keeps track of the value and returns it.
		/// </summary>
		public virtual bool Enabled
		{
			get
			{
				return _enabled;
			}
			set
			{
				_enabled = value;
				OnEnabledChanged();
                // The parent is only marked for update; the command bar itself is refreshed later.
                if (Parent != null)
                {
                    Parent.MarkUpdateRequired();
                }
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether this item is visible. Default implementation keeps track of the value and returns it.
		/// </summary>
		public virtual bool Visible
		{
			get
			{
				return _visible;
			}
			set
			{
				_visible = value;
				OnVisibleChanged();
			    if (Parent != null)
			    {
			        Parent.MarkUpdateRequired();
			    }
			}
		}


		public ICommandBar Parent
		{
			get { return _parent; }
			set 
			{
				// The setter does not check for a change: OnParentChanged runs even when the same
				// parent is assigned again.
				_parent = value;
				OnParentChanged();
			}
		}

		/// <summary>
		/// Creates the underlying Windows Tool Strip item. If index 
		/// equals -1 then it will be appended at the end.
		/// </summary>
		/// <param name="nativeCommandBarItemCollection"></param>
		/// <param name="index"></param>
		public abstract void Create(INativeCommandBarItemCollection nativeCommandBarItemCollection, int index);

		/// <summary>
		/// Disposes this item.
		/// </summary>
		public abstract void Dispose();

		#endregion

		#region Static helpers

		protected static void InsertIntoNativeCommandBarItemCollection(INativeCommandBarItemCollection nativeCommandBarItemCollection, int index, object item)
		{
			// -1 is the sentinel for appending; any other index is passed straight to Insert.
			if (index != -1)
			{
				nativeCommandBarItemCollection.Insert(index, item);
			}
			else
			{
				nativeCommandBarItemCollection.Add(item);
			}
		}

		protected static bool IsMenu(ToolStrip toolStrip)
		{
			// A MenuStrip or any drop-down counts as a menu; other tool strips do not.
			return ((toolStrip is MenuStrip) || (toolStrip is ToolStripDropDown));
		}


		/// <summary>
		/// Called when the <see cref="Enabled"/> property is changed.
		/// </summary>
		protected virtual void OnEnabledChanged()
		{
		}

		/// <summary>
		/// Called when the <see cref="Visible"/> property is changed.
		/// </summary>
		protected virtual void OnVisibleChanged()
		{
		}

		#endregion


		protected string TypedId
		{
			// Type name and ID joined by a colon, for example "RibbonButton:Save".
			get { return GetType().Name + ":" + Id; }
		}

		/// <summary>
		/// Called when the parent item property has been changed.
		/// </summary>
		protected virtual void OnParentChanged()
		{
		}
	}
}
