/*
 * Wraps an item that a SubCommandBar adds to its parent bar, so that the item shows only while
 * both it and the owning bar are visible. Most members pass straight through to the inner item.
 * Visible and Parent ignore writes, and Create builds the native item only when the combined
 * visibility is true. SubCommandBar keeps these wrappers keyed by inner item and unwraps them when
 * items are read back.
 */
using Garletor.MultiTerm.Desktop.Platform.CommandBars;

namespace Garletor.MultiTerm.Desktop.Platform
{
	namespace Implementation.CommandBars
	{
	    /// <summary>
	    /// A sub command bar item wrapper.
	    /// </summary>
	    internal class SubCommandBarItem : ICommandBarItem, IRibbonCustomizationItem
	    {
	        private SubCommandBar _commandBar;
	        private ICommandBarItem _innerItem;

	        /// <summary>
	        /// Initializes a new instance of the <see cref="SubCommandBarItem"/> class.
	        /// </summary>
	        /// <param name="commandBar">The command bar.</param>
	        /// <param name="innerItem">The inner item.</param>
	        public SubCommandBarItem(SubCommandBar commandBar, ICommandBarItem innerItem)
	        {
	            _commandBar = commandBar;
	            _innerItem = innerItem;
	        }

			/// <summary>
			/// The inner wrapped item.
			/// </summary>
	        public ICommandBarItem InnerItem
	        {
	            get { return _innerItem; }
	        }

			#region ICommandBarItem
			public string Id
            {
                get { return _innerItem.Id; }
            }

            public bool Enabled
            {
                get { return _innerItem.Enabled; }
                set { _innerItem.Enabled = value; }
            }

            public bool Visible
            {
                // True only when the owning bar is visible in its parent and the inner item is
                // visible; for example, a visible inner item under a hidden bar gives false.
                get { return _commandBar.VisibleInParent && _innerItem.Visible; }
                // Writes are discarded, so the value is always worked out on read.
                set { }
            }

            public ICommandBar Parent
            {
                get { return _innerItem.Parent; }
                // Writes are discarded; SubCommandBar sets Parent on the inner item directly after
                // adding it.
                set { }
            }

            public void Create(INativeCommandBarItemCollection nativeCommandBarItemCollection, int index)
            {
                // A hidden item is skipped, so nothing is created in the native collection at this
                // index.
                if (Visible)
                    _innerItem.Create (nativeCommandBarItemCollection, index);
            }

            public void Dispose()
            {
                _innerItem.Dispose ();
            }
			#endregion

			#region IRibbonCustomizationItem

			public CustomizationType? CustomizationType
			{
				get { return _innerItem.CustomizationType; }
				set { _innerItem.CustomizationType = value; }
			}

	        public bool? IsCustomItem
	        {
                get { return _innerItem.IsCustomItem; }
	            set { _innerItem.IsCustomItem = value; }
	        }

			#endregion //IRibbonCustomizationItem
		}
	}
}
