/*
 * Requires free space on a single ready drive: 5 GB plus 0.5 GB per NbMags, rounded up; the result
 * is the same for every station type.
 */
using System;
using System.IO;

namespace PolarisCheck.Verif
{
    public class CheckHDDSpace : RequirementCheck
    {
        const int _BaseGigs = 5;
        const double _GigsPerMag = 0.5;

        public CheckHDDSpace()
            : base("Espace disque disponible")
        {
        }

        public override bool SameCheckForType()
        {
            return true;
        }

        public override VerifErrorLevel Check(int NbDebitsMagDay, int NbMags, TypePoste Type)
        {
            // Example: NbMags 3 gives ceiling(6.5) = 7 GB needed.
            int NbGigsNeeded = (int)Math.Ceiling(_BaseGigs + NbMags * _GigsPerMag);
            if (_CheckIfDiskHaveGigs(NbGigsNeeded))
                return VerifErrorLevel.OK;
            return VerifErrorLevel.Err;
        }

        private bool _CheckIfDiskHaveGigs(int NbGigs)
        {
            foreach (DriveInfo drive in DriveInfo.GetDrives())
            {
                // Drives that are not ready are skipped; the first ready drive with more free
                // bytes than needed passes.
                if (drive.IsReady)
                    if (drive.TotalFreeSpace > (long)NbGigs*1024*1024*1024)
                        return true;
            }
            return false;
        }
    }
}
