using System;
using Xamarin.Forms;

namespace Evvotix.Helpers
{
    /// <summary>
    /// A repeating timer on the main thread: calls the tick handler every interval with the number
    /// of ticks so far, until stopped.
    /// </summary>
    public class NaiveTimer
    {
        private readonly TimeSpan interval;
        private bool running;
        private int ticks;

        public NaiveTimer(TimeSpan interval)
        {
            this.interval = interval;
        }

        public void Start(Action<int> tick)
        {
            running = true;
            ticks = 0;
            Device.StartTimer(interval, () =>
            {
                if (!running)
                    return false;
                ticks++;
                tick(ticks);
                return running;
            });
        }

        public void Stop()
        {
            running = false;
        }
    }
}
