namespace Garletor.Desktop.Platform.Implementation.CommandBars
{
	using System;

	using Garletor.Desktop.Platform.CommandBars;
	using Garletor.Platform.Interfaces.CommandBars;

	/// <summary>
	/// Abstract base class for command bar items.
	/// </summary>
	public abstract class AbstractCommandBarItem : ICommandBarItem, IRibbonCustomizationItem, IDisposable
    {
        #region Fields

        /// <summary>
        /// Items start enabled and visible, so a new item shows and responds until a setter changes
        /// it.
        /// </summary>
        private bool _enabled = true;
        private bool _visible = true;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of <see cref="AbstractCommandBarItem"/>.
        /// </summary>
        protected AbstractCommandBarItem(string id)
        {
            // Id is required; it names the item in ribbon customization and in TypedId log text.
            Validation.NotNull(id, "id");
            Id = id;
        }

        #endregion

        #region IRibbonCustomizationItem

        /// <inheritDoc />
        public string Id { get; }

        /// <inheritDoc />
        public CustomizationType? CustomizationType { get; set; }

        /// <inheritDoc />
        public bool? IsCustomItem { get; set; }

        #endregion

        #region ICommandBarItem

        /// <inheritDoc />
        public virtual bool Enabled
        {
            get => _enabled;
            set
            {
                // The setter always raises the callback and marks the parent, even when the value
                // is unchanged.
                _enabled = value;
                OnEnabledChanged();
                // The parent bar only redraws after being marked; an item with no parent just
                // keeps its state.
                Parent?.MarkUpdateRequired();
            }
        }

        /// <inheritDoc />
        public virtual bool Visible
        {
            get => _visible;
            set
            {
                // Same order as Enabled: store first, so the callback and parent refresh see the
                // new value.
                _visible = value;
                OnVisibleChanged();
                Parent?.MarkUpdateRequired();
            }
        }

        /// <inheritDoc />
        public ICommandBar Parent { get; set; }

        #endregion

        #region Abstract members

        /// <inheritDoc />
        public abstract void Create(INativeCommandBarItemCollection nativeCommandBarItemCollection, int index);

        /// <inheritDoc />
        public abstract void Dispose();

        #endregion

        #region Methods

        /// <summary>
        /// Callback for when <see cref="Enabled"/> has changed.
        /// </summary>
        protected virtual void OnEnabledChanged() { }

        /// <summary>
        /// Callback for when <see cref="Visible"/> has changed.
        /// </summary>
        protected virtual void OnVisibleChanged() { }

        #endregion

        #region Properties

        /// <summary>
        /// For logging purposes.
        /// </summary>
        protected string TypedId => GetType().Name + ":" + Id;

        #endregion
    }
}
