/*
 * Rates the processor by an aggregate clock figure: the average MaxClockSpeed over the
 * Win32_Processor WMI entries, times the logical processor count.
 */
using System;
using System.Linq;
using System.Management;

namespace PolarisCheck.Verif
{
    public class CheckCPU : RequirementCheck
    {
        public CheckCPU()
            : base("Puissance du processeur")
        {
        }

        public override bool SameCheckForType()
        {
            return false;
        }

        public override VerifErrorLevel Check(int NbDebitsMagDay, int NbMags, TypePoste Type)
        {
            uint NbMHz = 0;
            using (var searcher = new ManagementObjectSearcher("select * from Win32_Processor"))
            {
                uint NbProcs = 0;
                foreach (ManagementObject item in searcher.Get())
                {
                    NbProcs++;
                    NbMHz+=(uint)item["MaxClockSpeed"];
                }
                // Averages over the WMI processor entries, so entries at 2000 and 3000 give 2500.
                NbMHz /= NbProcs;
            }
            // https://superuser.com/a/938188 
            uint TotalMHz = (uint)Environment.ProcessorCount*NbMHz;

            // Below 3000 total MHz the result is Err for every station type.
            if (TotalMHz < 3000)
                return VerifErrorLevel.Err;

            if (Type == TypePoste.Central)
            {
                int NbDebits = NbDebitsMagDay * NbMags;
                // Debits per second over a day; under one per second (fewer than 86400 a day),
                // Central is OK.
                double PcDebits = NbDebits / (24.0 * 3600);

                if (PcDebits < 1)
                    return VerifErrorLevel.OK;
                
                double NbMHzRequired = 3000 + 500 * PcDebits;

                // X(NbDebits)=3000+500*Y(NbDebits)
                double Score = TotalMHz / NbMHzRequired;

                // Example: 172800 debits a day is 2 per second, so 4000 MHz is required; 4000 or
                // more is OK, while 3200 gives 0.8 and a Warn.
                if (Score >= 1)
                    return VerifErrorLevel.OK;
                else if (Score > 0.7)
                    return VerifErrorLevel.Warn;
                return VerifErrorLevel.Err;
            }
            // Caisse and Autre pass once the 3000 MHz floor is met.
            return VerifErrorLevel.OK;
        }
    }
}
