namespace MideLix.Packaging
{
    /// <summary>
    /// The outcome of checking a package's signature.
    /// </summary>
    public enum VerificationResult
    {
        /// <summary>
        /// The package is signed with the given certificate and unchanged since.
        /// </summary>
        Success,

        /// <summary>
        /// The package carries a signature that does not match its content or the certificate.
        /// </summary>
        Failure,

        /// <summary>
        /// The package carries no signature.
        /// </summary>
        Unsigned,

        /// <summary>
        /// No certificate to check against was given.
        /// </summary>
        VerificationUnavailable
    }
}
