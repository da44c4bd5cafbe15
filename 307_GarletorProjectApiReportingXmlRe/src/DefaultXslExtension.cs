using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;

namespace Garletor.ProjectApi.Reporting.XmlReporting
{
    /// <summary>
    /// The extension object report stylesheets reach as "urn:XmlReporting": the texts and
    /// images of the report, kept as resources of the task's assembly, and formatting in the
    /// culture of the user.
    /// </summary>
    public class DefaultXslExtension
    {
        private readonly Assembly _resourceAssembly;

        public DefaultXslExtension(Assembly resourceAssembly)
        {
            if (resourceAssembly == null)
            {
                throw new ArgumentNullException("resourceAssembly");
            }
            _resourceAssembly = resourceAssembly;
        }

        /// <summary>
        /// The text with the key from the assembly's string resources (the first resource set
        /// that holds it); the key itself when none does, so a missing text shows where it belongs.
        /// </summary>
        public string GetResourceString(string key)
        {
            foreach (ResourceManager manager in ResourceManagers())
            {
                string value = null;
                try
                {
                    value = manager.GetString(key, CultureInfo.CurrentUICulture);
                }
                catch (InvalidCastException)
                {
                    // A resource of another type under the key: not a text.
                }
                if (value != null)
                {
                    return value;
                }
            }
            return key;
        }

        /// <summary>
        /// The image resource with the key as a data URI ("data:image/png;base64,…") for an
        /// img element; an empty string when the assembly holds no such image.
        /// </summary>
        public string GetResourceImage(string key)
        {
            foreach (ResourceManager manager in ResourceManagers())
            {
                object value = manager.GetObject(key, CultureInfo.CurrentUICulture);
                Image image = value as Image;
                if (image != null)
                {
                    using (MemoryStream stream = new MemoryStream())
                    {
                        image.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                        return "data:image/png;base64," + Convert.ToBase64String(stream.ToArray());
                    }
                }
            }
            string name = _resourceAssembly.GetManifestResourceNames().FirstOrDefault(n => n.EndsWith(key, StringComparison.OrdinalIgnoreCase));
            if (name != null)
            {
                using (Stream stream = _resourceAssembly.GetManifestResourceStream(name))
                using (MemoryStream copy = new MemoryStream())
                {
                    stream.CopyTo(copy);
                    return "data:" + MimeType(name) + ";base64," + Convert.ToBase64String(copy.ToArray());
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// A number as the user's culture writes it, with the .NET format (e.g. "N0", "P1").
        /// </summary>
        public string FormatNumber(double value, string format)
        {
            return value.ToString(string.IsNullOrEmpty(format) ? "N0" : format, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// A date and time of the report XML (ISO 8601, as the reports write them) in the user's
        /// culture and time zone; the text unchanged when it is not a date.
        /// </summary>
        public string FormatDateTime(string value)
        {
            DateTime dateTime;
            if (DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out dateTime))
            {
                return dateTime.ToLocalTime().ToString("g", CultureInfo.CurrentCulture);
            }
            return value;
        }

        private IEnumerable ResourceManagers()
        {
            foreach (string name in _resourceAssembly.GetManifestResourceNames().Where(n => n.EndsWith(".resources", StringComparison.Ordinal)))
            {
                yield return new ResourceManager(name.Substring(0, name.Length - ".resources".Length), _resourceAssembly);
            }
        }

        private static string MimeType(string resourceName)
        {
            switch (Path.GetExtension(resourceName).ToLowerInvariant())
            {
                case ".png": return "image/png";
                case ".gif": return "image/gif";
                case ".jpg":
                case ".jpeg": return "image/jpeg";
                case ".css": return "text/css";
                default: return "application/octet-stream";
            }
        }
    }
}
