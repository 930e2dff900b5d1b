/*
 * Checks that each embedded image resource exists and starts with the signature bytes of its
 * format.
 */
using System.IO;
using Xunit;

namespace PolarisCheck.Tests
{
    public class ResourcesTests
    {
        // Les images que MainWindow et VerifsResults décodent à leur ouverture
        [Fact]
        public void ImagesEmbarquees()
        {
            // 00 00 01 00 is the ICO file header, and FF D8 FF opens every JPEG file.
            _VerifieImage("PolarisCheck.polaris.ico", new byte[] { 0, 0, 1, 0 });
            foreach (var Nom in new[] { "PolarisCheck.check.jpg", "PolarisCheck.cross.jpg", "PolarisCheck.warning.jpg" })
                _VerifieImage(Nom, new byte[] { 0xFF, 0xD8, 0xFF });
        }

        private static void _VerifieImage(string Nom, byte[] Entete)
        {
            // The resource is looked up in RequirementCheck's assembly, and the name must carry
            // the full namespace prefix.
            using (Stream stream = typeof(RequirementCheck).Assembly.GetManifestResourceStream(Nom))
            {
                Assert.NotNull(stream);
                var debut = new byte[Entete.Length];
                stream.Read(debut, 0, debut.Length);
                Assert.Equal(Entete, debut);
            }
        }
    }
}
