/*
 * Measures disk speed with a timed write test, then compares a capacity derived from it with a
 * debit load scaled from NbDebitsMagDay. The test runs on the first Check call, and its rate is
 * kept in _NbOpsPerSec. One instance therefore measures once and reuses the rate for all three
 * station types and later runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace PolarisCheck.Verif
{
    public class CheckHDDSpeed : RequirementCheck
    {
        /// <summary>
        /// Zero means not measured yet; Check tests for it before use.
        /// </summary>
        double _NbOpsPerSec = 0;

        public CheckHDDSpeed()
            : base("Vitesse du disque dur")
        {
        }

        public override VerifErrorLevel Check(int NbDebitsMagDay, int NbMags, TypePoste Type)
        {
            if (_NbOpsPerSec == 0)
                _NbOpsPerSec = _VteOpPerSecond();
            // Example: a rate of 60 gives 60 / 20 * 3600 * 8 = 86400.
            double IOPSRequired = _NbOpsPerSec / 20 * 3600 * 8;
            // For Central this figure is multiplied by NbMags; the other types use it alone.
            int NbDebitsInHours = NbDebitsMagDay * 4;


            if (Type == TypePoste.Central)
            {
                int NbDebits = NbDebitsInHours * NbMags;

                if (NbDebits <= IOPSRequired)
                    return VerifErrorLevel.OK;
                // Warn when half the load fits: with capacity 86400 and 150000 debits, 75000 fits,
                // so the result is Warn.
                if ((NbDebits * 0.5) <= IOPSRequired)
                    return VerifErrorLevel.Warn;
                return VerifErrorLevel.Err;
            }
            else
            {
                if (NbDebitsInHours <= IOPSRequired)
                    return VerifErrorLevel.OK;
                if ((NbDebitsInHours * 0.5) <= IOPSRequired)
                    return VerifErrorLevel.Warn;
                return VerifErrorLevel.Err;
            }
        }

        private double _VteOpPerSecond()
        {
            // The timed part creates 30 temp files, appends 512 KiB of random bytes to each with a
            // flush to disk, then repeats the appends in reverse file order.
            Random rnd = new Random();
            byte[] Donnees = new byte[1024 * 512];
            List<string> Fichiers = new List<string>();
            var hipTimer = new HiPerfTimer();

            hipTimer.Start();

            for (int i = 0; i < 30; i++)
                Fichiers.Add(Path.GetTempFileName());

            foreach (var fichier in Fichiers)
            {
                using (var strFichier = new FileStream(fichier, FileMode.Append))
                {
                    rnd.NextBytes(Donnees);
                    strFichier.Write(Donnees, 0, Donnees.Length);
                    // Flush(true) asks the OS to write through its buffers, so the timer includes
                    // disk time.
                    strFichier.Flush(true);
                }
            }

            Fichiers.Reverse();
            foreach (var fichier in Fichiers)
            {
                using (var strFichier = new FileStream(fichier, FileMode.Append))
                {
                    rnd.NextBytes(Donnees);
                    strFichier.Write(Donnees, 0, Donnees.Length);
                    strFichier.Flush(true);
                }
            }

            hipTimer.Stop();

            // Deletion happens after the timer stops, so it is not measured.
            foreach (var fichier in Fichiers)
                File.Delete(fichier);

            TimeSpan tps = TimeSpan.FromSeconds(hipTimer.Duration);

            // The rate divides 30 by the elapsed seconds, so 2 seconds gives 15.
            return 30 / tps.TotalSeconds;
        }

        private double _GetHddSeqWriteSpeedMB()
        {
            long TotalBytes = 0;
            Random rnd = new Random();
            var b = new byte[1024 * 1024]; //1 meg
            var hipTimer = new HiPerfTimer();
            hipTimer.Start();
            var filePath = Path.GetTempFileName();

            using (var sw = new FileStream(filePath, FileMode.Append))
            {
                for (int i = 0; i < 150; i++)
                {
                    rnd.NextBytes(b); // random data is less compressible.
                    sw.Write(b, 0, b.Length);
                    TotalBytes += b.Length;
                }
                sw.Flush();
            }

            hipTimer.Stop();
            File.Delete(filePath);

            TimeSpan tps = TimeSpan.FromSeconds(hipTimer.Duration);

            long Mb = TotalBytes/1024/1024;

            return Mb / tps.TotalSeconds;
        }

        public override bool SameCheckForType()
        {
            return false;
        }
    }
}
