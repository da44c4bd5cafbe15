using Garletor.AppStoreIntegration.Model.Interface;

namespace Garletor.AppStoreIntegration.Model
{
    /// <summary>
    /// Pairs a display name with the view model shown for it.
    /// </summary>
    public class PluginsViewDetails : BaseModel
    {
        public string Name { get; set; }
        public IBaseModel ViewModel { get; set; }
    }
}
