/*
 * Contract for saving a Settings object and loading it back.
 */
using Garletor.Community.Studio.Project.Automation.Service.Models;

namespace Garletor.Community.Studio.Project.Automation.Service.Interfaces
{
    public interface IPersistance
    {
        void Save(Settings toSave);
        Settings Load();
    }
}
