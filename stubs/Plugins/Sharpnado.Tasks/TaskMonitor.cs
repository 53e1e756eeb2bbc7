// Stand-in for Sharpnado.Tasks (Sharpnado.TaskMonitor package): fire-and-forget task observation.
// Does real work: the task is observed and a fault is written to the error output.
using System;
using System.Threading.Tasks;

namespace Sharpnado.Tasks
{
    public static class TaskMonitor
    {
        /// <summary>
        /// Lets the task run on without being awaited; if it faults, each exception is written
        /// to Console.Error instead of being lost.
        /// </summary>
        public static void Create(Task task)
        {
            if (task == null)
            {
                return;
            }

            task.ContinueWith(
                t =>
                {
                    foreach (Exception error in t.Exception.Flatten().InnerExceptions)
                    {
                        Console.Error.WriteLine("TaskMonitor: a monitored task failed: " + error);
                    }
                },
                TaskContinuationOptions.OnlyOnFaulted | TaskContinuationOptions.ExecuteSynchronously);
        }
    }
}
