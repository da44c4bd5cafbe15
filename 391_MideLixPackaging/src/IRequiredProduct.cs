namespace MideLix.Packaging
{
    /// <summary>
    /// The product a package is made for, and the range of its versions; a version part may be "*".
    /// </summary>
    public interface IRequiredProduct
    {
        string Name { get; }

        string MinVersion { get; }

        string MaxVersion { get; }
    }
}
