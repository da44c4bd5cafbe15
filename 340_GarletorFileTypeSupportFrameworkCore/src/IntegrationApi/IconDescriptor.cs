using System;
using System.Drawing;
using System.IO;
using System.Reflection;

namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    /// <summary>
    /// Names an icon: a file path, or an embedded resource as "assembly://AssemblyName/ResourceName".
    /// </summary>
    [Serializable]
    public class IconDescriptor
    {
        private const string AssemblyScheme = "assembly://";

        public IconDescriptor()
        {
        }

        public IconDescriptor(string iconResourceName)
        {
            IconResourceName = iconResourceName;
        }

        public string IconResourceName { get; set; }

        public bool IsEmpty => string.IsNullOrEmpty(IconResourceName) && string.IsNullOrEmpty(Content);

        /// <summary>
        /// True when the icon is a resource embedded in an assembly.
        /// </summary>
        public bool IsEmbedded => IconResourceName != null && IconResourceName.StartsWith(AssemblyScheme, StringComparison.OrdinalIgnoreCase);

        /// <summary>
        /// The icon file, base64 encoded: given (see <see cref="FromContent"/>) or read from the resource or file.
        /// </summary>
        public string Content
        {
            get
            {
                if (_content != null)
                {
                    return _content;
                }
                using (var stream = OpenStream())
                {
                    if (stream == null)
                    {
                        return null;
                    }
                    using (var memory = new MemoryStream())
                    {
                        stream.CopyTo(memory);
                        return Convert.ToBase64String(memory.ToArray());
                    }
                }
            }
            set => _content = value;
        }

        private string _content;

        /// <summary>
        /// An icon given by its base64 encoded file.
        /// </summary>
        public static IconDescriptor FromContent(string content) => new IconDescriptor { Content = content };

        /// <summary>
        /// True when the icon can be found.
        /// </summary>
        public bool IsValid
        {
            get
            {
                try
                {
                    using (var stream = OpenStream())
                    {
                        return stream != null;
                    }
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// The icon as an image of about <paramref name="size"/>, or null when it cannot be found.
        /// </summary>
        public Image GetImage(Size size) => GetIcon(size)?.ToBitmap();

        /// <summary>
        /// The icon as an image of its own default size, or null when it cannot be found.
        /// </summary>
        public Image GetImage()
        {
            using (var stream = OpenStream())
            {
                return stream == null ? null : new Icon(stream).ToBitmap();
            }
        }

        /// <summary>
        /// The icon in the size nearest to <paramref name="size"/>, or null when it cannot be found.
        /// </summary>
        public Icon GetIcon(Size size)
        {
            using (var stream = OpenStream())
            {
                return stream == null ? null : new Icon(stream, size);
            }
        }

        private Stream OpenStream()
        {
            if (_content != null)
            {
                return new MemoryStream(Convert.FromBase64String(_content));
            }
            if (string.IsNullOrEmpty(IconResourceName))
            {
                return null;
            }
            if (IconResourceName.StartsWith(AssemblyScheme, StringComparison.OrdinalIgnoreCase))
            {
                var rest = IconResourceName.Substring(AssemblyScheme.Length);
                var slash = rest.IndexOf('/');
                if (slash < 0)
                {
                    return null;
                }
                var assembly = Assembly.Load(rest.Substring(0, slash));
                return assembly.GetManifestResourceStream(rest.Substring(slash + 1));
            }
            return File.Exists(IconResourceName) ? File.OpenRead(IconResourceName) : null;
        }

        public override string ToString() => IconResourceName;
    }
}
