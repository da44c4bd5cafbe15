namespace Garletor.FileTypeSupport.Framework
{
    /// <summary>
    /// The direction text runs in.
    /// </summary>
    public enum Direction
    {
        Inherit,
        LeftToRight,
        RightToLeft,
        NotDetermined,
        NotSpecified
    }
}
