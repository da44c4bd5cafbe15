/*
 * Tests that Spring.NET configuration and licensing work. The first test writes a Spring file
 * named after a test type's assembly and builds objects from it. The second test shows that every
 * license checkout is refused with a NoFeature error.
 */
using System;
using System.IO;
using Garletor.Core.Configuration.Spring;
using Garletor.Core.Licensing;
using Xunit;

namespace Garletor.Core.Tests
{
    public class ConfigurationAndLicensingTests
    {
        [Fact]
        public void ObjectsAreBuiltFromTheSpringFileOfTheirAssembly()
        {
            // The Spring file lives in a "Spring" folder under the app's base directory and is
            // named "{assembly name}.spring.xml".
            var folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Spring");
            Directory.CreateDirectory(folder);
            // The object's id is the type's full name. Its constructor gets "Hello", and its Name
            // property references the StringBuilder object "name", built with "World".
            File.WriteAllText(Path.Combine(folder, typeof(Greeting).Assembly.GetName().Name + ".spring.xml"),
                "<objects xmlns='http://www.springframework.net'>"
                + "<object id='" + typeof(Greeting).FullName + "' type='" + typeof(Greeting).AssemblyQualifiedName + "'>"
                + "<constructor-arg value='Hello' /><property name='Name' ref='name' /></object>"
                + "<object id='name' type='System.Text.StringBuilder, mscorlib'><constructor-arg><value>World</value></constructor-arg></object>"
                + "</objects>");

            var greeting = new GenericSpringObjectFactory<Greeting>().GetObject();
            Assert.Equal("Hello World", greeting.Text);
            // Both routes return the same instance, because Spring objects are singletons unless
            // configured otherwise.
            Assert.Same(greeting, AssemblySpringContextManager.GetObject<Greeting>());
            // Asking for an id the file does not define throws InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => AssemblySpringContextManager.GetObject<Greeting>("none"));
        }

        [Fact]
        public void TheLicenceServerRefusesEveryCheckout()
        {
            var license = new License();
            var refused = Assert.Throws<LicenseCheckoutException>(() => license.CheckOut("feature", "1.0", "user", "host",
                LicenseCheckOutMode.Nowait, LicenseReusePolicy.User));
            // A refused checkout carries the NoFeature id, a fixed user message and a non-empty
            // internal message.
            Assert.Equal(LicenseCheckoutExceptionId.NoFeature, refused.ExceptionId);
            Assert.Equal("No license exists for this feature.", refused.Message);
            Assert.False(string.IsNullOrEmpty(refused.InternalMessage));
            Assert.False(license.CheckedOut);
            // LicenseInfo throws while nothing is checked out, but LicenseLocation can still be
            // set and read back.
            Assert.Throws<LicenseException>(() => license.LicenseInfo);
            license.LicenseLocation = "27000@localhost";
            Assert.Equal("27000@localhost", license.LicenseLocation);
        }

        /// <summary>
        /// Text joins the constructor word and the StringBuilder's text with a space, so "Hello"
        /// and "World" give "Hello World".
        /// </summary>
        public class Greeting
        {
            private readonly string _word;
            public Greeting(string word) { _word = word; }
            public System.Text.StringBuilder Name { get; set; }
            public string Text => _word + " " + Name;
        }
    }
}
