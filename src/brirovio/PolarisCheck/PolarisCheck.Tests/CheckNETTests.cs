/*
 * Tests CheckNET against a Mono registry that lives in a temporary folder. The constructor
 * redirects MONO_REGISTRY_PATH before any registry access. Each test writes keys under the NDP
 * path and asserts the result after each change. Dispose then removes the SOFTWARE tree and the
 * folder.
 */
using System;
using System.IO;
using Microsoft.Win32;
using PolarisCheck.Verif;
using Xunit;

namespace PolarisCheck.Tests
{
    // Remplit le registre de Mono, rangé dans un dossier temporaire (MONO_REGISTRY_PATH)
    public class CheckNETTests : IDisposable
    {
        const string _CleNDP = @"SOFTWARE\Microsoft\NET Framework Setup\NDP";
        /// <summary>
        /// The random name gives each test instance its own registry folder, so keys from one test
        /// do not leak into another.
        /// </summary>
        readonly string _Dossier = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public CheckNETTests()
        {
            // This check runs before the variable is set, so on a non-Mono runtime the constructor
            // throws and nothing is written.
            Assert.True(Type.GetType("Mono.Runtime") != null, "Ce test ne remplit que le registre de Mono, jamais celui de Windows");
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", _Dossier);
        }

        public void Dispose()
        {
            // Passing false means a missing SOFTWARE key does not throw.
            Registry.LocalMachine.DeleteSubKeyTree("SOFTWARE", false);
            if (Directory.Exists(_Dossier))
                Directory.Delete(_Dossier, true);
        }

        [Fact]
        public void VersionDuNet4Full()
        {
            var check = new CheckNET();
            // A bare v4 key with no Full subkey is enough to give Err.
            Registry.LocalMachine.CreateSubKey(_CleNDP + @"\v4").Close();
            Assert.Equal(VerifErrorLevel.Err, check.Check(100, 10, TypePoste.Central));

            using (var full = Registry.LocalMachine.CreateSubKey(_CleNDP + @"\v4\Full"))
            {
                full.SetValue("Version", "4.0.30128");
                Assert.Equal(VerifErrorLevel.Err, check.Check(100, 10, TypePoste.Central));

                // 4.0.30128 gives Err and 4.0.30319 gives OK, so the accepted minimum sits between
                // the two.
                full.SetValue("Version", "4.0.30319");
                Assert.Equal(VerifErrorLevel.OK, check.Check(100, 10, TypePoste.Central));

                full.SetValue("Version", "4.8.03761");
                Assert.Equal(VerifErrorLevel.OK, check.Check(100, 10, TypePoste.Central));
            }
        }
    }
}
