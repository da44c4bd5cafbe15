namespace Garletor.ProjectApi
{
    public class Constants
    {
        /// <summary>
        /// Being const, the value is copied into calling assemblies, so they must be rebuilt when
        /// it changes.
        /// </summary>
        public const int BcmMaxDeptJsonSerialisationSetting = 200;
    }
}
