/*
 * Derives a project-server form of a URI by putting ps. in front of its absolute text, so a scheme
 * of http becomes ps.http.
 */
using System;
using System.Globalization;

namespace Garletor.ProjectApi.Server
{
    public static class ProjectServerQualifiedUri
    {
        public static Uri GetProjectServerQualifiedUri(this Uri uri)
        {
            // AbsoluteUri throws InvalidOperationException when the Uri is relative.
            return new Uri(string.Format(CultureInfo.InvariantCulture, "ps.{0}", uri.AbsoluteUri));
        }
    }
}
