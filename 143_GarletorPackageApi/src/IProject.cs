/*
 * Project holding its creator, dates, configuration and source items, together with the shared
 * assets that are not translated. AddSourceItem takes a name alone, a name with file name and
 * path, or a name with an existing package file.
 */
namespace Garletor.PackageApi
{
    using System;

    public interface IProject : IPackageObject, INonTranslatableAssets
    {
        string CreatedBy
        {
            get;
            set;
        }

        DateTime CreatedAt
        {
            get;
            set;
        }

        DateTime DueDate
        {
            get;
            set;
        }

        IConfiguration Configuration
        {
            get;
            set;
        }

        ISourceItem[] SourceItems
        {
            get;
        }

        ISourceItem AddSourceItem(string Name);

        ISourceItem AddSourceItem(string Name, string fileName, string Path);

        ISourceItem AddSourceItem(string Name, IPackageFile sourceFile);
    }
}
