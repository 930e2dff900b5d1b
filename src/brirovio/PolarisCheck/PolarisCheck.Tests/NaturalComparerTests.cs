/*
 * Tests the sign conventions of NaturalComparer.Comp. Runs of digits compare as numbers, null
 * sorts before any string, and a prefix sorts before any longer string that extends it.
 */
using Xunit;

namespace PolarisCheck.Tests
{
    public class NaturalComparerTests
    {
        [Fact]
        public void ChiffresComparesCommeDesNombres()
        {
            // 10 is compared numerically against 9, so "4.10" comes after "4.9", which a
            // character-by-character comparison would reverse.
            Assert.True(NaturalComparer.Comp("4.10", "4.9") > 0);
            Assert.Equal(0, NaturalComparer.Comp("4.0.30319", "4.0.30319"));
        }

        [Fact]
        public void NullAvantToutTexte()
        {
            Assert.Equal(0, NaturalComparer.Comp(null, null));
            Assert.True(NaturalComparer.Comp(null, "4.0") < 0);
            Assert.True(NaturalComparer.Comp("4.0", null) > 0);
        }

        [Fact]
        public void PrefixeAvantLeTexteLePlusLong()
        {
            Assert.True(NaturalComparer.Comp("4.0", "4.0.30319") < 0);
            Assert.True(NaturalComparer.Comp("v4", "v") > 0);
        }
    }
}
