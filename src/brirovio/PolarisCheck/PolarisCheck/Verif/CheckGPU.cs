/*
 * Checks video memory by reading AdapterRAM from the first Win32_VideoController entry that
 * exposes it, and passes only above 128 MiB; the result is the same for every station type.
 */
using System;
using System.Management;
using System.Diagnostics;

namespace PolarisCheck.Verif
{
    public class CheckGPU : RequirementCheck
    {
        public CheckGPU()
            : base("Quantiée de mémoire graphique")
        {
        }

        public override VerifErrorLevel Check(int NbDebitsMagDay, int NbMags, TypePoste Type)
        {
            long MemoryInBytes = _GetGpuRam();
            // A failed lookup yields 0, which reports Err.
            if (MemoryInBytes > 128 * 1024 * 1024)
                    return VerifErrorLevel.OK;
            return VerifErrorLevel.Err;
        }

        private long _GetGpuRam()
        {
            try
            {
                using (var searcher = new ManagementObjectSearcher("SELECT * FROM Win32_VideoController"))
                    foreach (ManagementObject queryObj in searcher.Get())
                    {
                        foreach (PropertyData pd in queryObj.Properties)
                        {
                            // Returns at the first controller listing the property, so any further
                            // adapters are not considered.
                            if (pd.Name == "AdapterRAM")
                                return Int64.Parse(pd.Value.ToString());
                        }
                    }
            }
            catch (Exception ex)
            {
                // Any exception is written to the Windows event log under the PolarisCheck source
                // as a warning, and 0 is returned.
                System.Diagnostics.EventLog.WriteEntry("PolarisCheck", "Erreur lors de la détection des paramètres graphiques :" + ex.Message + "\r\n" + ex.StackTrace, System.Diagnostics.EventLogEntryType.Warning);
            }
            return 0;
        }

        public override bool SameCheckForType()
        {
            return true;
        }
    }
}
