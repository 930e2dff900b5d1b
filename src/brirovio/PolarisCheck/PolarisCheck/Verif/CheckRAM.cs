/*
 * Judges free memory, read once from the Available MBytes performance counter, against thresholds
 * that differ per station type.
 */
using System;
using System.Diagnostics;

namespace PolarisCheck.Verif
{
    public class CheckRAM : RequirementCheck
    {
        public CheckRAM()
            : base("Quantité de mémoire vive disponible")
        {
        }

        public override bool SameCheckForType()
        {
            return false;
        }

        public override VerifErrorLevel Check(int NbDebitsMagDay, int NbMags, TypePoste Type)
        {
            var MemoryCounter = new PerformanceCounter("Memory", "Available MBytes");
            float FreeMemoMb= MemoryCounter.NextValue();
            int NecessaryMb;
            switch (Type)
            {
                case TypePoste.Central:
                    NecessaryMb = 512;
                    // Central needs 512 MB plus 64 per NbMags for OK and 512 plus 32 for Warn;
                    // with NbMags 4, 700 MB free is a Warn and 800 is OK.
                    if (NecessaryMb+32*NbMags > FreeMemoMb)
                        return VerifErrorLevel.Err;
                    if (NecessaryMb+64*NbMags > FreeMemoMb)
                        return VerifErrorLevel.Warn;
                    return VerifErrorLevel.OK;
                case TypePoste.Caisse:
                    // Caisse: under 256 MB is Err, under 512 is Warn.
                    if (FreeMemoMb < 256)
                        return VerifErrorLevel.Err;
                    if (FreeMemoMb < 512)
                        return VerifErrorLevel.Warn;
                    return VerifErrorLevel.OK;
                case TypePoste.Autre:
                    // Autre: under 512 MB is Err, under 1024 is Warn.
                    if (FreeMemoMb < 512)
                        return VerifErrorLevel.Err;
                    if (FreeMemoMb < 1024)
                        return VerifErrorLevel.Warn;
                    return VerifErrorLevel.OK;
            }
            // Reached only for a TypePoste value outside the three named ones.
            throw new NotImplementedException();
        }
    }
}
