namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Services
{
    using System;
    using System.Windows.Forms;
    using System.Reflection;
    using System.Globalization;
    using System.Drawing;
    using System.Resources;
    using System.Collections;
    using System.Runtime.InteropServices;

    using Microsoft.Win32;

    using Garletor.MultiTerm.Desktop.Platform.Services;

    /// <summary>
    /// Implementation of the <see cref="IResourceService"/>.
    /// </summary>
    internal class ResourceService : AbstractService, IResourceService
    {
        /// <summary>
        /// Caches ResourceManager instances keyed by the resource base name, so each assembly's
        /// string table is opened once per service instance. Hashtable reads need no lock, but
        /// concurrent first lookups may both create a manager, and the last one written wins.
        /// </summary>
        private Hashtable _stringResourceManagers = new Hashtable();
        /// <summary>
        /// This is kept separate from the string cache because the image base name always ends in
        /// ".ImageResources" and so never collides with a string key.
        /// </summary>
        private Hashtable _imageResourceManagers = new Hashtable();

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool DestroyIcon(IntPtr hIcon);

        internal static Icon ToIcon(Bitmap bmp)
        {
            // GetHicon creates a native icon handle that Icon.FromHandle does not take
            // ownership of, so a clone that owns its own copy is returned and, as per docs,
            // the handle is freed explicitly.
            IntPtr bitmapHandle = bmp.GetHicon();
            using (Icon wrapper = Icon.FromHandle(bitmapHandle))
            {
                Icon result = (Icon)wrapper.Clone();
                DestroyIcon(bitmapHandle);
                return result;
            }
        }

        /// <summary>
        /// Gets and sets the language for UI elements.
        /// </summary>
        /// <remarks>
        /// This value is stored as the English name of the culture.  To set the
        /// value, use the <see cref="CultureInfo.Name"/> property.  To get the
        /// value programmatically, use the following thread properties:
        /// CurrentThread.CurrentUICulture.  This value will also de I18N-enabled
        /// binding on DataViews/DataGrids/DataGraphs. 
        /// </remarks>
        public CultureInfo UILanguage
        {
            // This delegates to the process-wide static option, so every ResourceService instance
            // shares one UI language.
            get { return UserInterfaceOptions.UILanguage; }
            // Setting this persists the value to the user registry immediately. A null value
            // throws inside the setter when it reads Name.
            set { UserInterfaceOptions.UILanguage = value; }
        }

        /// <summary>
        /// Gets a string from a resource table.
        /// </summary>
        /// <param name="t">
        /// Assembly of specified type is searched for the resource table's location.
        /// </param>
        /// <param name="key">Resource key.</param>
        /// <returns>String from resource table.</returns>
        /// <remarks>
        /// This method assumes that the resource table is called "StringResources.resx"
        /// and is under the default namespace of the assembly.  An exception is thrown if
        /// the resource table cannot be read.  If the resource string cannot be found, 
        /// null is returned.
        /// </remarks>
        public string GetString(Type t, string key)
        {
            ResourceManager manager = GetStringResourceManager(t);
            // ResourceManager.GetString returns null for a missing key but throws
            // MissingManifestResourceException when the StringResources table itself is not
            // embedded.
            return manager.GetString(key);
        }

        /// <summary>
        /// Gets a string from a resource table.
        /// </summary>
        /// <param name="key">Resource key.</param>
        /// <returns>String from resource table.</returns>
        /// <remarks>
        /// This method assumes that the resource table is called "StringResources.resx"
        /// and is under the default namespace of the assembly.  An exception is thrown if
        /// the resource table cannot be read.  If the resource string cannot be found, 
        /// null is returned.
        /// </remarks>
        public string GetString(string key)
        {
            // GetCallingAssembly resolves to the assembly that called this method. If the JIT
            // inlines a caller, the assembly reported may differ, so the Type or Assembly
            // overloads are more predictable.
            ResourceManager manager = GetStringResourceManager(Assembly.GetCallingAssembly());
            return manager.GetString(key);
        }

        /// <summary>
        /// Gets a string from a resource table.
        /// </summary>
        /// <param name="assembly">Assembly to look for the resources in.</param>
        /// <param name="key">Resource key.</param>
        /// <returns>String from resource table.</returns>
        /// <remarks>
        /// This method assumes that the resource table is called "StringResources.resx"
        /// and is under the default namespace of the assembly.  An exception is thrown if
        /// the resource table cannot be read.  If the resource string cannot be found, 
        /// null is returned.
        /// </remarks>
        public string GetString(Assembly assembly, string key)
        {
            ResourceManager manager = GetStringResourceManager(assembly);
            return manager.GetString(key);
        }

        /// <summary>
        /// Gets a shortcut value from a resource table.
        /// </summary>
        /// <param name="t">
        /// Assembly of specified type is searched for the resource table's location.
        /// </param>
        /// <param name="key">Resource key.</param>
        /// <returns>Shortcut from resource table.</returns>
        /// <remarks>
        /// This method assumes that the resource table is called "StringResources.resx"
        /// and is under the default namespace of the assembly.  An exception is thrown if
        /// the resource table cannot be read.
        /// </remarks>
        public Shortcut GetShortcut(Type t, string key)
        {
            // Enum.Parse here is case-sensitive and accepts only one Shortcut name or number. A
            // missing key passes null, and Enum.Parse then throws ArgumentNullException instead of
            // returning a default.
            return (Shortcut)Enum.Parse(typeof(Shortcut), GetString(t, key));
        }

        /// <summary>
        /// Gets a shortcut value from a resource table.
        /// </summary>
        /// <param name="key">Resource key.</param>
        /// <returns>Shortcut from resource table.</returns>
        /// <remarks>
        /// This method assumes that the resource table is called "StringResources.resx"
        /// and is under the default namespace of the assembly.  An exception is thrown if
        /// the resource table cannot be read.
        /// </remarks>
        public Shortcut GetShortcut(string key)
        {
            // The calling assembly is taken here rather than by delegating to GetString(key),
            // because an extra frame would make GetString see this assembly as the caller.
            return (Shortcut)Enum.Parse(typeof(Shortcut), GetString(Assembly.GetCallingAssembly(), key));
        }

        /// <summary>
        /// Gets a Keys value from a resource table.
        /// </summary>
        /// <param name="assembly">Assembly to look for the resources in.</param>
        /// <param name="key">Resource key.</param>
        /// <returns>Keys from resource table.</returns>
        /// <remarks>
        /// This method assumes that the resource table is called "StringResources.resx"
        /// and is under the default namespace of the assembly.  An exception is thrown if
        /// the resource table cannot be read.
        /// </remarks>
        public Keys GetKeys(Assembly assembly, string key)
        {
            return ParseKeys(GetString(assembly, key));
        }

        /// <summary>
        /// Gets a Keys value from a resource table.
        /// </summary>
        /// <param name="t">
        /// Assembly of specified type is searched for the resource table's location.
        /// </param>
        /// <param name="key">Resource key.</param>
        /// <returns>Keys from resource table.</returns>
        /// <remarks>
        /// This method assumes that the resource table is called "StringResources.resx"
        /// and is under the default namespace of the assembly.  An exception is thrown if
        /// the resource table cannot be read.
        /// </remarks>
        public Keys GetKeys(Type t, string key)
        {
            return ParseKeys(GetString(t, key));
        }

        /// <summary>
        /// Gets a Keys value from a resource table.
        /// </summary>
        /// <param name="key">Resource key.</param>
        /// <returns>Keys from resource table.</returns>
        /// <remarks>
        /// This method assumes that the resource table is called "StringResources.resx"
        /// and is under the default namespace of the assembly.  An exception is thrown if
        /// the resource table cannot be read.
        /// </remarks>
        public Keys GetKeys(string key)
        {
            // This passes GetCallingAssembly explicitly for the same reason: delegating to
            // GetString(string) would resolve to this assembly.
            return ParseKeys(GetString(Assembly.GetCallingAssembly(), key));
        }

        /// <summary>
        /// This parses "Ctrl+Shift+S" into Keys.Control | Keys.Shift | Keys.S by OR-ing each
        /// '+'-separated name case-insensitively. A null string throws NullReferenceException
        /// before the try block is reached.
        /// </summary>
        private static Keys ParseKeys(string keysString)
        {
            // Because the split is on '+', the plus key itself cannot be written by its symbol and
            // must be given by its enum name.
            string[] tokens = keysString.Split('+');
            Keys result = Keys.None;
            
            try
            {
                foreach (string token in tokens)
                {
                    // Empty tokens from "Ctrl++" or a trailing '+' are skipped, so an empty string
                    // yields Keys.None. Tokens are not trimmed before parsing, but Enum.Parse
                    // tolerates surrounding whitespace.
                    if (token.Trim().Length > 0)
                        result |= (Keys)Enum.Parse(typeof(Keys), token, true);
                }
            }
            catch (ArgumentException ex)
            {
                // The message names the whole combination string, and the original parse error is
                // kept as the inner exception.
                throw new ArgumentException(keysString + " is an invalid Keys combination.", ex);
            }

            return result;
        }

        /// <summary>
        /// Gets an image from a resource table.
        /// </summary>
        /// <param name="t">
        /// Assembly of specified type is searched for the resource table's location.
        /// </param>
        /// <param name="key">Resource key.</param>
        /// <returns>Image from resource table.</returns>
        /// <remarks>
        /// This method assumes that the resource table is called "ImageResources.resx"
        /// and is under the default namespace of the assembly.  An exception is thrown if
        /// the resource table cannot be read.  If the resource image cannot be found, 
        /// null is returned.
        /// </remarks>
        public Image GetImage(Type t, string key)
        {
            ResourceManager manager = GetImageResourceManager(t);

            // This throws InvalidCastException if the resource exists but is not an Image, for
            // example an Icon stored in ImageResources.
            return (Image)manager.GetObject(key);
        }

        /// <summary>
        /// Gets an image from a resource table.
        /// </summary>
        /// <param name="key">Resource key.</param>
        /// <returns>Image from resource table.</returns>
        /// <remarks>
        /// This method assumes that the resource table is called "ImageResources.resx"
        /// and is under the default namespace of the assembly.  An exception is thrown if
        /// the resource table cannot be read.  If the resource image cannot be found, 
        /// null is returned.
        /// </remarks>
        public Image GetImage(string key)
        {
            ResourceManager manager = GetImageResourceManager(Assembly.GetCallingAssembly());

            return (Image)manager.GetObject(key);
        }

        /// <summary>
        /// Gets an icon from a resource table.
        /// </summary>
        /// <param name="t">
        /// Assembly of specified type is searched for the resource table's location.
        /// </param>
        /// <param name="key">Resource key.</param>
        /// <returns>Icon from resource table.</returns>
        /// <remarks>
        /// This method assumes that the resource table is called "ImageResources.resx"
        /// and is under the default namespace of the assembly.  An exception is thrown if
        /// the resource table cannot be read.  If the resource icon cannot be found, 
        /// null is returned.
        /// </remarks>
        public Icon GetIcon(Type t, string key)
        {
            ResourceManager manager = GetImageResourceManager(t);

            // The resource may be stored as an Icon or as a Bitmap, so both cases are handled
            // below. Any other type fails the Bitmap cast.
            object icon = manager.GetObject(key);

            // sometimes the icons are with .ico or .bmp
            Icon result = icon as Icon;
            if (result != null)
                return result;

            if (icon != null)
            {
                Bitmap bmp = (Bitmap)icon;
                return ToIcon(bmp);
            }
            else
                return null;
        }

        /// <summary>
        /// Gets an icon from a resource table.
        /// </summary>
        /// <param name="assembly">Assembly to look for the resources in.</param>
        /// <param name="key">Resource key.</param>
        /// <returns>Icon from resource table.</returns>
        /// <remarks>
        /// This method assumes that the resource table is called "ImageResources.resx"
        /// and is under the default namespace of the assembly.  An exception is thrown if
        /// the resource table cannot be read.  If the resource icon cannot be found, 
        /// null is returned.
        /// </remarks>
        public Icon GetIcon(Assembly assembly, string key)
        {
            ResourceManager manager = GetImageResourceManager(assembly);

            object icon = manager.GetObject(key);

            // sometimes the icons are with .ico or .bmp
            Icon result = icon as Icon;
            if (result != null)
            {
                return result;
            }

            if (icon != null)
            {
                Bitmap bmp = (Bitmap)icon;
                return ToIcon(bmp);
            }

            return null;
        }

        /// <summary>
        /// Gets an icon from a resource table.
        /// </summary>
        /// <param name="key">Resource key.</param>
        /// <returns>Icon from resource table.</returns>
        /// <remarks>
        /// This method assumes that the resource table is called "ImageResources.resx"
        /// and is under the default namespace of the assembly.  An exception is thrown if
        /// the resource table cannot be read.  If the resource icon cannot be found, 
        /// null is returned.
        /// </remarks>
        public Icon GetIcon(string key)
        {
            ResourceManager manager = GetImageResourceManager(Assembly.GetCallingAssembly());

            object icon = manager.GetObject(key);

            // sometimes the icons are with .ico or .bmp
            Icon result = icon as Icon;
            if (result != null)
            {
                return result;
            }

            if (icon != null)
            {
                Bitmap bmp = (Bitmap)icon;
                return ToIcon(bmp);
            }

            return null;
        }

        /// <summary>
        /// Gets a bitmap from a resource table.  
        /// If image is not a bitmap, returns null.
        /// </summary>
        /// <param name="t">
        /// Assembly of specified type is searched for the resource table's location.
        /// </param>
        /// <param name="key">Resource key.</param>
        /// <returns>Bitmap from resource table.</returns>
        public Bitmap GetBitmap(Type t, string key)
        {
            ResourceManager manager = GetImageResourceManager(t);
            System.Drawing.Image image = (System.Drawing.Image)manager.GetObject(key);
            // A null or non-Bitmap image returns null, but a non-Image resource still throws on
            // the cast above.
            if (image is Bitmap)
            {
                return (Bitmap)image;
            }
            return null;
        }

        /// <summary>
        /// Gets a bitmap from a resource table.  
        /// If image is not a bitmap, returns null.
        /// </summary>
        /// <param name="key">Resource key.</param>
        /// <returns>Bitmap from resource table.</returns>
        public Bitmap GetBitmap(string key)
        {
            ResourceManager manager = GetImageResourceManager(Assembly.GetCallingAssembly());
            System.Drawing.Image image = (System.Drawing.Image)manager.GetObject(key);
            if (image is Bitmap)
            {
                return (Bitmap)image;
            }
            return null;
        }

        /// <summary>
        /// Gets a serialized image list stream from a resource table.
        /// </summary>
        /// <param name="t">
        /// Assembly of specified type is searched for the resource table's location.
        /// </param>
        /// <param name="key">Resource key.</param>
        /// <returns>Serialized ImageListStream from resource table.</returns>
        /// <remarks>
        /// This method assumes that the resource table is called "ImageResources.resx"
        /// and is under the default namespace of the assembly.  An exception is thrown if
        /// the resource table cannot be read.  If the resource icon cannot be found, 
        /// null is returned.
        /// </remarks>
        public ImageListStreamer GetImageList(Type t, string key)
        {
            ResourceManager manager = GetImageResourceManager(t);

            // ImageListStreamer is the serialized form that ImageList.ImageStream accepts.
            return (ImageListStreamer)manager.GetObject(key);
        }

        /// <summary>
        /// Gets a serialized image list stream from a resource table.
        /// </summary>
        /// <param name="key">Resource key.</param>
        /// <returns>Serialized ImageListStream from resource table.</returns>
        /// <remarks>
        /// This method assumes that the resource table is called "ImageResources.resx"
        /// and is under the default namespace of the assembly.  An exception is thrown if
        /// the resource table cannot be read.  If the resource icon cannot be found, 
        /// null is returned.
        /// </remarks>
        public ImageListStreamer GetImageList(string key)
        {
            ResourceManager manager = GetImageResourceManager(Assembly.GetCallingAssembly());

            return (ImageListStreamer)manager.GetObject(key);
        }

        private ResourceManager GetStringResourceManager(Type t)
        {
            return GetStringResourceManager(t.Assembly);
        }

        private ResourceManager GetStringResourceManager(Assembly assembly)
        {
            // The base name follows the convention that the assembly name equals its default
            // namespace. For an assembly named "Foo.Bar", this gives "Foo.Bar.StringResources".
            string baseName = assembly.GetName().Name + @".StringResources";
            return GetResourceManager(baseName, assembly, _stringResourceManagers);
        }

        private ResourceManager GetImageResourceManager(Type t)
        {
            return GetImageResourceManager(t.Assembly);
        }

        private ResourceManager GetImageResourceManager(Assembly assembly)
        {
            string baseName = assembly.GetName().Name + @".ImageResources";
            return GetResourceManager(baseName, assembly, _imageResourceManagers);
        }

        /// <summary>
        /// Both caches are plain Hashtables shared by instance, so callers must pass the cache that
        /// matches the base-name suffix.
        /// </summary>
        private static ResourceManager GetResourceManager(string resourceFilename, Assembly a, Hashtable cache)
        {
            // The extra caching is inefficient.  The base ResourceManager already caches resources.
            ResourceManager result = (ResourceManager)cache[resourceFilename];
            if (result == null)
            {
                result = new ResourceManager(resourceFilename, a);
                cache[resourceFilename] = result;
            }
            
            return result;
        }
    }
}
