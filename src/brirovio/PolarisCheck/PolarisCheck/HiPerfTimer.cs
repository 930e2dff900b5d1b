/*
 * Wraps a Stopwatch. Start resets and runs it, Stop freezes it, and Duration reads the elapsed
 * time.
 */
using System.Diagnostics;

namespace PolarisCheck
{
    public class HiPerfTimer
    {
        private Stopwatch _Chrono = new Stopwatch();

        public void Start()
        {
            // Restart zeroes the elapsed time, so each Start begins a new measurement instead of
            // adding to the last one.
            _Chrono.Restart();
        }

        public void Stop()
        {
            _Chrono.Stop();
        }

        // Durée mesurée, en secondes
        public double Duration
        {
            get { return _Chrono.Elapsed.TotalSeconds; }
        }
    }
}
