/*
 * Exposes creating and opening a package by delegating both to the Factory given at construction,
 * passing this application along with each request.
 */
namespace Garletor.PackageApi.Implementation
{
    public class Application : IApplication
    {
        /// <summary>
        /// Internal, so only code inside this assembly can create an application.
        /// </summary>
        internal Application(Factory factory)
        {
            this.Factory = factory;
        }

        /// <summary>
        /// Gets the factory instance.
        /// </summary>
        internal Factory Factory { get; }

        public IPackage CreatePackage()
        {
            return this.Factory.CreatePackage(this);
        }

        public IPackage OpenPackage(string filename)
        {
            return this.Factory.CreatePackage(this, filename);
        }
   }
}
