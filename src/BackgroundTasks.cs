/*
 * Runs an action in the background and, only if it faults, logs the failure and shows each inner
 * error on the caller's synchronization context.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

public static class BackgroundTasks
{
    public static Task RunWithFaultLogging(Action action)
    {
        // The returned task is the continuation, so it ends canceled when the action succeeds; the
        // caller needs a current synchronization context.
        return Task.Factory.StartNew(action).ContinueWith(delegate(Task task)
        {
            AggregateException aggregate = task.Exception;
            if (aggregate is not null)
            {
                ErrorLog.Log(aggregate, StringLookup.Get(1841));
                foreach (Exception inner in aggregate.InnerExceptions)
                {
                    // Catching here lets the remaining messages still show if one fails.
                    try
                    {
                        MainForm.Instance?.ShowError(inner.Message);
                    }
                    catch (Exception exception)
                    {
                        ErrorLog.Log(exception, StringLookup.Get(1841));
                    }
                }
            }
        }, CancellationToken.None, TaskContinuationOptions.OnlyOnFaulted, TaskScheduler.FromCurrentSynchronizationContext());
    }
}
