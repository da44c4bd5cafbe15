namespace Garletor.Desktop.IntegrationApi
{
    /// <summary>
    /// Gives plug-ins the application object: made the first time it is asked for, and the same
    /// one afterwards.
    /// </summary>
    public class ApplicationHost<T> where T : AbstractApplication, new()
    {
        private static readonly object SyncRoot = new object();

        public static T Application
        {
            get
            {
                lock (SyncRoot)
                {
                    if (!Internal.ApplicationHost.IsInitialized)
                    {
                        Internal.ApplicationHost.Application = new T();
                    }
                    return Internal.ApplicationHost.Application as T;
                }
            }
        }
    }
}
