/*
 * Declares a check contract taking NbDebitsMagsDay and NbMags, plus a description getter.
 */
namespace PolarisCheck.Verif
{
    public interface IRequirementCheck
    {
        VerifErrorLevel Check(int NbDebitsMagsDay, int NbMags);

        string GetDescription();
    }
}
