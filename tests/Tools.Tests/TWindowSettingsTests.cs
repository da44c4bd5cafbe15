/*
 * Tests parts of TWindow that run without WPF. Credentials encrypted by one settings helper are
 * decrypted by another. A multiple picklist field keeps the value assigned to it. The message map
 * removes one listener's action and keeps another's for the same message.
 */
using System.Runtime.Serialization;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.Utilities.TWindow;
using Garletor.Utilities.TWindow.DataLayer;
using Garletor.Utilities.TWindow.ViewModels;
using Xunit;

namespace Garletor.Tools.Tests
{
    /// <summary>
    /// TWindow's settings file keeps the server credentials encrypted. Its settings class is built here without its
    /// constructor, which reads TWindow's WPF data provider that Mono can't load.
    /// </summary>
    public class TWindowSettingsTests
    {
        [Fact]
        public void StoredCredentialsAreWrittenEncryptedAndReadBackByAnotherInstance()
        {
            // GetUninitializedObject makes instances with every field at its default. Using two
            // separate instances shows that decrypting needs nothing the writing instance holds.
            var writer = (DataProviderSerializationHelper)FormatterServices.GetUninitializedObject(typeof(DataProviderSerializationHelper));
            var reader = (DataProviderSerializationHelper)FormatterServices.GetUninitializedObject(typeof(DataProviderSerializationHelper));

            Credentials stored = writer.GetEncryptedCredentials("ann", "pa55word");
            Credentials restored = reader.GetDecryptedCredentials(stored);

            // The stored values must not contain the plain text anywhere, not merely differ from
            // it.
            Assert.DoesNotContain("ann", stored.Username);
            Assert.DoesNotContain("pa55word", stored.Password);
            Assert.Equal("ann", restored.Username);
            Assert.Equal("pa55word", restored.Password);
        }

        [Fact]
        public void AnAssignedMultiplePicklistValueKeepsItsSelectedItems()
        {
            var definition = new FieldDefinition("Client", FieldValueType.MultiplePicklist);
            definition.PicklistItems.Add(new PicklistItemDefinition("ACME"));
            definition.PicklistItems.Add(new PicklistItemDefinition("Globex"));
            var field = new FieldPairContainer(definition);
            var value = new MultiplePicklistFieldValue("Client", new[] { new PicklistItem("Globex") });

            field.FieldValue = value;

            Assert.Same(value, field.FieldValue);
            // ToString gives only the selected item, while Values still holds both items of the
            // definition.
            Assert.Equal("Globex", field.ToString());
            Assert.Equal(2, field.Values.Count);
        }

        [Fact]
        public void UnregisteringRemovesOnlyTheCallerOwnRegistration()
        {
            // The mediator's message map; the mediator itself needs a WPF dispatcher, which Mono lacks.
            var map = new MessageToActionsMap();
            // Any object serves as a message key; the same instance is used to add, remove and
            // look up.
            var message = new object();
            var first = new Listener();
            var second = new Listener();
            map.AddAction(message, first.OnMessage);
            map.AddAction(message, second.OnMessage);

            // Both actions use the same method on different instances, so removal must match the
            // delegate's target as well as its method.
            map.RemoveAction(message, first.OnMessage);
            map.GetActions(message).ForEach(action => action(null));

            Assert.Equal(0, first.Received);
            Assert.Equal(1, second.Received);
        }

        /// <summary>
        /// Counts the calls it receives, so each instance shows whether its own action ran.
        /// </summary>
        public class Listener
        {
            public int Received { get; private set; }

            public void OnMessage(object parameter)
            {
                Received++;
            }
        }
    }
}
