namespace MideLix.Packaging
{
    /// <summary>
    /// Makes the packer that the application uses.
    /// </summary>
    public static class DrarovexPackaging
    {
        public static IDrarovexPacker Packer()
        {
            return new ZipPacker();
        }
    }
}
