/*
 * Covers the periodic interval thread, symmetric and asymmetric text encryption, Base64-input
 * hashing, and the license encoder's scrambling. The tests rely on these behaviours: the interval
 * thread keeps calling its action after exceptions until Shutdown, a key exported by one
 * cryptographer works in another instance, and running the encoder on its own output restores the
 * text.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using Garletor.Common.Licensing.Manager;
using Garletor.Core.Cryptography;
using Garletor.FileTypeSupport.Framework.Core.Utilities.AsposeLicense;
using Xunit;

namespace Garletor.Foundation.Tests
{
    public class LicensingAndCryptographyTests
    {
        [Fact]
        public void IntervalThreadFiresEveryIntervalDespiteFailuresUntilShutDown()
        {
            // The action increments fired on the interval thread while the test thread reads it,
            // so the increment goes through Interlocked.
            var fired = 0;
            using (var twice = new CountdownEvent(2))
            using (var thread = new PeriodicIntervalThread(() =>
            {
                Interlocked.Increment(ref fired);
                // The guard is needed because signalling a CountdownEvent that is already set
                // throws; later ticks still count in fired.
                if (!twice.IsSet)
                    twice.Signal();
                // Every tick throws, so reaching two signals shows that the thread survives a
                // failing action.
                throw new InvalidOperationException("keeps running");
            }, TimeSpan.FromMilliseconds(30), "tests"))
            {
                Assert.True(twice.Wait(5000));
                thread.Shutdown();
                // After Shutdown no tick may run. The 150 ms sleep spans five 30 ms intervals, so
                // a tick that was still firing would change fired.
                var afterShutdown = fired;
                Thread.Sleep(150);
                Assert.Equal(afterShutdown, fired);
            }
        }

        [Fact]
        public void SymmetricTextDecryptsWithTheSameKeyOnly()
        {
            using (var first = new SymmetricCryptographer())
            using (var second = new SymmetricCryptographer())
            {
                var key = first.GenerateKey();
                // The generated key is Base64 text of 16 bytes.
                Assert.Equal(16, Convert.FromBase64String(key).Length);
                var secret = first.ImportSymmetricKey(key).Encrypt("Grüße, world");

                Assert.Equal("Grüße, world", second.ImportSymmetricKey(key).Decrypt(secret));
                // A different key either throws or yields other text. TryDecrypt turns a throw
                // into null, so both outcomes fail the equality.
                Assert.NotEqual("Grüße, world", TryDecrypt(second.ImportSymmetricKey(second.GenerateKey()), secret));
            }
        }

        /// <summary>
        /// Catches every exception so that a wrong-key decryption reads as null instead of failing
        /// the test.
        /// </summary>
        private static string TryDecrypt(IEncrypter encrypter, string secret)
        {
            try { return encrypter.Decrypt(secret); }
            catch (Exception) { return null; }
        }

        [Fact]
        public void ExportedPrivateKeyDecryptsWhatThePublicKeyEncrypted()
        {
            using (var owner = new AsymmetricCryptographer())
            using (var other = new AsymmetricCryptographer())
            {
                var keys = owner.GetImportedPublicPrivateKeys();
                // The public parameters carry no private exponent D.
                Assert.Null(keys.publicParameters.D);

                // A fresh cryptographer holding only the public key encrypts, and only the
                // exported private parameters decrypt.
                var secret = new AsymmetricCryptographer().ImportAsymmetricKeys(keys.publicParameters).Encrypt("seat 42");
                Assert.Equal("seat 42", other.ImportAsymmetricKeys(keys.privateParameters).Decrypt(secret));
                // A key string that is not JSON is rejected with InvalidDataException.
                Assert.Throws<InvalidDataException>(() => other.ImportAsymmetricKeys("not json"));
            }
        }

        [Fact]
        public void HashIsTheHexSha256OfTheBase64Bytes()
        {
            using (var cryptographer = new SymmetricCryptographer())
                Assert.Equal("ba7816bf8f01cfea414140de5dae2223b00361a396177a9cb410ff61f20015ad",
                    cryptographer.Hash(Convert.ToBase64String(Encoding.ASCII.GetBytes("abc"))));
        }

        [Fact]
        public void EncoderWritesTheScrambledTextBesideTheFileAndScramblingAgainRestoresIt()
        {
            var root = Path.Combine(Path.GetTempPath(), "encoder-" + Guid.NewGuid());
            Directory.CreateDirectory(Path.Combine(root, "a"));
            Directory.CreateDirectory(Path.Combine(root, "b"));
            try
            {
                var text = Path.Combine(root, "a", "plain.txt");
                File.WriteAllText(text, "Plain words of the test.");
                var encoder = new AsposeLicenseEncoder();

                // The output is written as enc.dat in the input's folder. Its 24 characters equal
                // the input's 24, so scrambling keeps the length.
                var encoded = encoder.GenerateEncodedLicenseFile(text);
                Assert.Equal(Path.Combine(root, "a", "enc.dat"), encoded);
                Assert.Equal(24, File.ReadAllText(encoded).Length);
                Assert.DoesNotContain("Plain", File.ReadAllText(encoded));

                // The copy goes to a second folder so that the second run's enc.dat does not land
                // on the first one. Encoding the scrambled text again yields the plain text.
                File.Copy(encoded, Path.Combine(root, "b", "again.txt"));
                Assert.Equal("Plain words of the test.", File.ReadAllText(encoder.GenerateEncodedLicenseFile(Path.Combine(root, "b", "again.txt"))));
            }
            finally
            {
                // Removes the temporary tree recursively even when an assertion fails.
                Directory.Delete(root, true);
            }
        }
    }
}
