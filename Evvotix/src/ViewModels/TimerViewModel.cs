/*
 * Counts down a time limit in one-second steps and runs a command when the limit is reached.
 * SetTimer sets the limit. StartTimer resets TimeLeft to the limit and starts a NaiveTimer whose
 * tick count drives HandleTimerTick. StopTimer and ResumeTimer pause and continue the count.
 * TTime, MinintLeft and SecondLeft are text forms of TimeLeft and are re-notified on every change.
 */
using Prism.Mvvm;
using Evvotix.Helpers;
using System;
using System.Windows.Input;

namespace Evvotix.ViewModels
{
    public class TimerViewModel : BindableBase
    {
        /// <summary>
        /// Ten minutes until SetTimer is called.
        /// </summary>
        private TimeSpan maxTime = TimeSpan.FromMinutes(10);
        private readonly TimeSpan interval = TimeSpan.FromSeconds(1);
        private ICommand EndTimeHandler;
        private double timeLeft;
        private double totalSeconds;
        private NaiveTimer timer;
        public double TimeLeft
        {
            get { return timeLeft; }
            set
            {
                if (timeLeft == value)
                    return;
                timeLeft = value;
                OnPropertyChanged(nameof(TTime));
                RaisePropertyChanged(nameof(TimeLeft));                
                RaisePropertyChanged(nameof(MinintLeft));
                RaisePropertyChanged(nameof(SecondLeft));
            }
        }

        public string TTime
        {
            get
            {
                // Uses the Minutes component, which drops whole hours: 3700 seconds shows as Min:1
                // - Sec :40. MinintLeft has the same limit.
                return string.Format("Min:{0} - Sec :{1}", TimeSpan.FromSeconds(TimeLeft).Minutes, TimeSpan.FromSeconds(TimeLeft).Seconds);
            }           
        }
        public string MinintLeft
        {
            get
            {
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

        public void SetTimer(double initiateTimer)
        {
            
            // Takes seconds. Dividing by 60 and building the span from minutes gives the same
            // length: 90 becomes 1.5 minutes, which is 90 seconds.
            maxTime = TimeSpan.FromMinutes(initiateTimer / 60);
        }
        public void StartTimer(ICommand endTimeHandler)
        {
            StopTimer();
            EndTimeHandler = endTimeHandler;
            this.TimeLeft = maxTime.TotalSeconds;            
            // Each start stops the previous timer and creates a new one.
            this.timer = new NaiveTimer(interval);
            this.timer.Start(this.HandleTimerTick);
        }
        /// <summary>
        /// Goes on after StopTimer with the time that was left, e.g. 100 of 180 seconds left
        /// counts the 80 gone as ticks already run.
        /// </summary>
        public void ResumeTimer()
        {
            // If this is called before any StartTimer, TimeLeft is 0, so gone equals the whole
            // limit and the first tick already meets the end check.
            int gone = (int)((maxTime.TotalSeconds - TimeLeft) / interval.TotalSeconds);
            this.timer = new NaiveTimer(interval);
            this.timer.Start(ticks => HandleTimerTick(ticks + gone));
        }

        public void StopTimer()
        {

            if (timer != null )
                timer.Stop();
        }
        void HandleTimerTick(int ticks)
        {
          
            // The end check uses the tick count times the interval, not TimeLeft. The decrement
            // below still runs on the ending tick, after the handler has run.
            if (ticks * interval.TotalSeconds >= this.maxTime.TotalSeconds)
            {
                this.timer.Stop();
                if (EndTimeHandler != null)
                {
                    Execute(EndTimeHandler);
                }
            }
            this.TimeLeft -= interval.TotalSeconds;  
           
        }
        /// <summary>
        /// Runs the command only when CanExecute(null) allows it; a null command does nothing.
        /// </summary>
        static public void Execute(ICommand command)
        {
            if (command == null)
                return;
            if (command.CanExecute(null))
            {
                command.Execute(null);
            }
        }
    }
}
