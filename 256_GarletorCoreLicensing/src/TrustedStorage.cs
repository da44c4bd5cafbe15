/*
 * Holds process-wide static state for a native flexinit property handle. Release passes that
 * handle first to the native cleanup call and then to the handle-free call, only when the
 * initialized flag is set and the handle is non-null.
 */
namespace Garletor.Core.Licensing
{
    public class TrustedStorage
    {
        public static unsafe void Release()
        {
            if(_trustedStorageInitialized && lm_FlexHandle != null)
            {
                NativeMethods.lc_flexinit_cleanup(lm_FlexHandle);
                NativeMethods.lc_flexinit_property_handle_free(lm_FlexHandle);
            }
        }

        public static bool IsInitialized
        {
            get
            {
                return _trustedStorageInitialized;
            }
        }

        private static bool _trustedStorageInitialized = false;
        private static unsafe flexinit_property_handle* lm_FlexHandle;
    }
}
