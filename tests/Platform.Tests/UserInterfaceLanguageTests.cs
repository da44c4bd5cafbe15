/*
 * Holds two checks on the interface language command. The first builds the command from the
 * platform container, with the studio and its window replaced by proxies that throw on any call,
 * so the build succeeds only if constructing it calls neither. The second runs the shared language
 * updater twice against an in-memory registry. It then reads back the values written under one
 * current-user key, expecting the earlier language switched off and the later one on.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Implementation.Actions;
using Garletor.Desktop.Platform.Interfaces;
using Garletor.Platform.Interfaces.DI;
using Xunit;

namespace Platform.Tests
{
    /// <summary>
    /// The interface language command: the container builds it, and the language it records for
    /// the other desktop programs is the only one turned on in their shared key.
    /// </summary>
    public class UserInterfaceLanguageTests
    {
        [Fact]
        public void TheContainerBuildsTheInterfaceLanguageCommand()
        {
            // Not disposed: it would dispose the logger factory the tests share.
            var container = PlatformModuleTests.CreateContainer(c =>
            {
                c.Register(() => Unused<IStudio>.Instance, Lifestyle.Singleton);
                c.Register(() => Unused<IStudioWindow>.Instance, Lifestyle.Singleton);
            });

            Assert.IsType<UserInterfaceLanguageAction>(container.GetInstance(typeof(UserInterfaceLanguageAction)));
        }

        [Fact]
        public void TheLanguageChosenLastIsTheOnlyOneOnInTheSharedKey()
        {
            var registry = new MemoryRegistry();
            var updater = new SharedUiLanguageUpdater(registry);

            updater.UpdateSharedDrarovexLanguage(new CultureInfo("en-US"));
            updater.UpdateSharedDrarovexLanguage(new CultureInfo("de-DE"));

            // The value names are the LCIDs of the two cultures, 1033 for en-US and 1031 for
            // de-DE, so the first call's entry is still there but turned off.
            Assert.Equal("off", registry.Values[@"Software\Drarovex\Shared\UI Language"]["1033"]);
            Assert.Equal("on", registry.Values[@"Software\Drarovex\Shared\UI Language"]["1031"]);
        }

        /// <summary>Stands for a service the command only calls when it runs.</summary>
        private class Unused<T> : RealProxy
        {
            /// <summary>
            /// Each access makes a new transparent proxy for T, and every member call on it lands
            /// in Invoke.
            /// </summary>
            public static T Instance => (T)new Unused<T>().GetTransparentProxy();

            private Unused() : base(typeof(T))
            {
            }

            public override IMessage Invoke(IMessage message) => throw new NotSupportedException();
        }

        private class MemoryRegistry : IRegistry, IRegistryKey
        {
            public readonly Dictionary<string, Dictionary<string, object>> Values = new Dictionary<string, Dictionary<string, object>>();
            private Dictionary<string, object> _key;

            /// <summary>
            /// Serves as both registry and key: it points _key at the dictionary for the name,
            /// creating that dictionary only the first time, and returns itself, so later value
            /// calls go to the key created last.
            /// </summary>
            public IRegistryKey CreateCurrentUserSubKey(string name)
            {
                if (!Values.TryGetValue(name, out _key))
                {
                    Values[name] = _key = new Dictionary<string, object>();
                }
                return this;
            }

            /// <summary>
            /// Opening and closing throw, so the test passing shows the updater reaches the key
            /// only by creating it.
            /// </summary>
            public IRegistryKey OpenCurrentUserSubKey(string name, bool writable) => throw new NotSupportedException();

            public void CloseCurrentUserKey() => throw new NotSupportedException();

            /// <summary>
            /// Copies the names into a new array, so the caller can set values while going through
            /// them.
            /// </summary>
            public string[] GetValueNames() => new List<string>(_key.Keys).ToArray();

            public void SetValue(string name, object value) => _key[name] = value;

            public object GetValue(string name) => _key[name];
        }
    }
}
