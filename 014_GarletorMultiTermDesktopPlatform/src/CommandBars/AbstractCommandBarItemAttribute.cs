/*
 * Base attribute for command-bar items. On top of the extension attribute's id, name and
 * description, it adds a target site type, a target site id and an ActionSize. The five-argument
 * constructor chains to the four-argument one, so the site type is set first and the size
 * afterwards. Without that overload, the size stays at the enum's default value.
 */
namespace Garletor.MultiTerm.Desktop.Platform.CommandBars
{
    public abstract class AbstractCommandBarItemAttribute : Core.PluginFramework.ExtensionAttribute
    {
        private PluginTargetCommandBarSiteType _targetCommandBarSiteType;
        /// <summary>
        /// Starts as an empty string rather than null, so readers get a usable string when no site
        /// id was given.
        /// </summary>
        private string                         _targetCommandBarSiteId = string.Empty;
        private ActionSize                     _size;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType
        {
            get
            {
                return _targetCommandBarSiteType;
            }
            set
            {
                _targetCommandBarSiteType = value;
            }
        }

        public string TargetCommandBarSiteId
        {
            get
            {
                return _targetCommandBarSiteId;
            }
            set
            {
                _targetCommandBarSiteId = value;
            }
        }

        public ActionSize Size
        {
            get
            {
                return _size;
            }
            set
            {
                _size = value;
            }
        }

        protected AbstractCommandBarItemAttribute()
        {
        }

        protected AbstractCommandBarItemAttribute(
            string id,
            string name,
            string description,
            PluginTargetCommandBarSiteType targetCommandBarSiteType)
            : base(id, name, description)
        {
            _targetCommandBarSiteType = targetCommandBarSiteType;
        }
        
        protected AbstractCommandBarItemAttribute(
            string id,
            string name,
            string description,
            ActionSize size,
            PluginTargetCommandBarSiteType targetCommandBarSiteType)
            : this(id, name, description, targetCommandBarSiteType)
        {
            _size = size;
        }
    }
}
