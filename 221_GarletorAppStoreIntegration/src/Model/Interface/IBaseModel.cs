/*
 * Requires only a PropertyChanged event, so view models can raise property change notifications.
 */
using System.ComponentModel;

namespace Garletor.AppStoreIntegration.Model.Interface
{
    public interface IBaseModel
    {
        event PropertyChangedEventHandler PropertyChanged;
    }
}
