using System;
using Xamarin.Forms;

namespace Evvotix.Helpers
{
    /// <summary>
    /// A repeating timer on the main thread: after each interval it calls back with the number of
    /// ticks so far (1, 2, 3 …) until stopped.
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
                // A stop between two ticks ends the timer without a further call.
                if (!running)
                    return false;
                tick(++ticks);
                return running;
            });
        }

        public void Stop()
        {
            running = false;
        }
    }
}
