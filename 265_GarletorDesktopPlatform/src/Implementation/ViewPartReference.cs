namespace Garletor.Desktop.Platform.Implementation
{
    /// <summary>
    /// Refers to a view part the container or a plug-in has already created; its name,
    /// description and icon come from the part's metadata.
    /// </summary>
    internal class ViewPartReference : AbstractViewPartReference
    {
        private readonly IViewPart _viewPart;

        public ViewPartReference(IViewPart viewPart)
            : base(viewPart.Metadata?.Id ?? viewPart.Id)
        {
            _viewPart = viewPart;
            Name = viewPart.Metadata?.Title ?? viewPart.Title;
            Description = viewPart.Metadata?.Description ?? viewPart.Description;
            Icon = viewPart.Metadata?.Icon ?? viewPart.Icon;
        }

        /// <summary>
        /// True once the view has given the part its site.
        /// </summary>
        public override bool IsInitialized => Initialized;

        internal bool Initialized { get; set; }

        public override IViewPart ViewPart => _viewPart;
    }
}
