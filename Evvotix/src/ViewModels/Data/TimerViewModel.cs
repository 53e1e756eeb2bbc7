/*
 * Counts down ten minutes in one-second steps for display. StartTimer sets TimeLeft to the full
 * time and starts a NaiveTimer whose ticks call HandleTimerTick, which subtracts one interval each
 * time. Every change to TimeLeft also notifies MinintLeft and SecondLeft, which split the
 * remaining seconds into minute and second parts.
 */
using Prism.Mvvm;
using Evvotix.Helpers;
using System;

namespace Evvotix.ViewModels.Data
{
    public class TimerViewModel : BindableBase

    {
        TimeSpan maxTime = TimeSpan.FromMinutes(10);
        TimeSpan interval = TimeSpan.FromSeconds(1);
        private double timeLeft;
       
        NaiveTimer timer;
      
        public double TimeLeft
        {
            get => timeLeft;
            set
            {
                if (timeLeft == value)
                {
                    return;
                }
                timeLeft = value;
                RaisePropertyChanged("TimeLeft");
                RaisePropertyChanged("MinintLeft");
                RaisePropertyChanged("SecondLeft");
            }
        }
        public string MinintLeft
        {
            get
            {
                // For example, a TimeLeft of 125 gives MinintLeft "2" and SecondLeft "5". Only the
                // Minutes component is used, so values of an hour or more would drop the hours.
                return string.Format("{0}", TimeSpan.FromSeconds(TimeLeft).Minutes);
            }
        }
        public string SecondLeft
        {
            get
            {
                return string.Format("{0}", TimeSpan.FromSeconds(TimeLeft).Seconds);
            }
        }
        /// <summary>
        /// Each start stops the previous timer, resets to the full 600 seconds and creates a new timer.
        /// </summary>
        public void StartTimer()
        {
            StopTimer();
            TimeLeft = maxTime.TotalSeconds;
            this.timer = new NaiveTimer(interval);
            timer.Start(HandleTimerTick);
        }
        public void StopTimer()
        {
            if(timer != null)
            {
                timer.Stop();
            }
        }

        /// <summary>
        /// When ticks times one second reaches 600, the timer is stopped. The subtraction below
        /// still runs on that same tick.
        /// </summary>
        void HandleTimerTick(int ticks)
        {
            if (ticks * interval.TotalSeconds >= maxTime.TotalSeconds)
            {
                StopTimer();
            }
            TimeLeft -= interval.TotalSeconds;
        }
    }
}
