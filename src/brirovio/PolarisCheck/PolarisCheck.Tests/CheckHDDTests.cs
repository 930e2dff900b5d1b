/*
 * Unit tests that pin how CheckHDDSpace and CheckHDDSpeed turn two integer inputs and a TypePoste
 * into OK or Err. Each test builds a new check and compares its result for small and very large
 * inputs.
 */
using PolarisCheck.Verif;
using Xunit;

namespace PolarisCheck.Tests
{
    public class CheckHDDTests
    {
        [Fact]
        public void EspaceDisque()
        {
            var check = new CheckHDDSpace();
            Assert.Equal(VerifErrorLevel.OK, check.Check(100, 0, TypePoste.Central));
            // int.MaxValue as the second argument is enough to push the space check from OK to
            // Err.
            Assert.Equal(VerifErrorLevel.Err, check.Check(100, int.MaxValue, TypePoste.Central));
        }

        [Fact]
        public void VitesseDisque()
        {
            var check = new CheckHDDSpeed();
            Assert.Equal(VerifErrorLevel.OK, check.Check(1, 1, TypePoste.Central));
            // Pour le central, le nombre de magasins compte
            Assert.Equal(VerifErrorLevel.Err, check.Check(1000, 500000, TypePoste.Central));
            // Pour une caisse, il ne compte pas
            Assert.Equal(VerifErrorLevel.OK, check.Check(1, 500000000, TypePoste.Caisse));
            Assert.Equal(VerifErrorLevel.Err, check.Check(500000000, 1, TypePoste.Caisse));
        }
    }
}
