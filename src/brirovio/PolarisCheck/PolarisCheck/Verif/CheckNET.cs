/*
 * Reports Err unless the registry shows a full .NET Framework 4 install at version 4.0.30319 or
 * later; the result is the same for every station type.
 */
using System;
using Microsoft.Win32;

namespace PolarisCheck.Verif
{
    public class CheckNET : RequirementCheck
    {
        public CheckNET()
            : base(".NET Framework 4 Full")
        {
        }

        public override bool SameCheckForType()
        {
            return true;
        }

        public override VerifErrorLevel Check(int NbDebitsMagDay, int NbMags, TypePoste Type)
        {
            VerifErrorLevel Status = VerifErrorLevel.OK;
            if (!_CheckNet4())
                Status = VerifErrorLevel.Err;
            return Status;
        }

        private static bool _CheckNet4()
        {
            // The path walked read-only, one key at a time, is HKLM\SOFTWARE\Microsoft\NET
            // Framework Setup\NDP\v4\Full.
            RegistryKey Key = Microsoft.Win32.Registry.LocalMachine;
            RegistryKey software = Key.OpenSubKey("SOFTWARE", false);
            RegistryKey microsoft = software.OpenSubKey("Microsoft", false);
            RegistryKey setup = microsoft.OpenSubKey("NET Framework Setup", false);
            RegistryKey ndp = setup.OpenSubKey("NDP", false);
            RegistryKey v4 = ndp.OpenSubKey("v4", false);
            if (v4 == null)
                // toi ya pas de NET
                return false;

            RegistryKey full = v4.OpenSubKey("Full", false);
            if (full == null)
                // toi ya pas de NET complet
                return false;
            string strVersion = (string)full.GetValue("Version");
            // Compared with NaturalComparer so numeric parts compare by value: 4.5.51209 passes
            // and 4.0.30318 fails. A missing Version value is null, which sorts lower and fails.
            if (NaturalComparer.Comp(strVersion, "4.0.30319") < 0)
                // Si t'as pas le dernier patch, t'as pas le complet
                return false;
            // Et là, on a le .NET 4.0 full installé.

            return true;
        }
    }
}
