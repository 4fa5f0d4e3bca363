/*
 * Runs one function on the thread pool with a cancellation token and hands its result to a
 * completion callback. Callers may cancel, optionally running an action once the callback step has
 * ended. Run must come first, as it creates the token source and the tasks the cancel methods use.
 * A nullable flag under a lock orders cancels against the work finishing: null at first, false
 * once the work returned uncanceled, true once a cancel was requested.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;

namespace ZALRIREN.Framework.BaseControls.Media
{
    public class TaskWrapper<T> : IDisposable
    {
        readonly object _lock = new object();

        CancellationTokenSource _cts;

        bool? _canceled;

        Task<T> _task;
        Task _continueTask;

        public void Run( Func<CancellationToken, T> taskFunc, Action<CancellationToken, T> completed )
        {
            _cts = new CancellationTokenSource();
            var token = _cts.Token;
            _task = Task.Run( () =>
            {
                try
                {
                    var result = taskFunc( _cts.Token );
                    lock( _lock )
                    {
                        // A cancel sets the flag and cancels the token inside the same lock, so a
                        // true flag means this throws, the task ends Canceled and completed is
                        // skipped.
                        if( _canceled == true )
                        {
                            token.ThrowIfCancellationRequested();
                        }
                        _canceled = false;
                    }
                    return result;
                }
                catch( Exception e ) when( !( e is OperationCanceledException && token.IsCancellationRequested ) )
                {
                    Trace.WriteLine( e );
                    return default( T );
                }
            }, token );
            _continueTask = _task.ContinueWith( t =>
            {
                if( t.IsCanceled )
                {
                    return;
                }
                completed( _cts.Token, t.Result );
            }, TaskContinuationOptions.NotOnCanceled );
        }

        public void TryCancelThenDo( Action action )
        {
            lock( _lock )
            {
                if( _canceled == true )
                {
                    // A cancel already happened, so the action runs at once on the caller's
                    // thread.
                    action?.Invoke();
                    return;
                }
                if( _canceled == null || _canceled == false )
                {
                    _canceled = true;
                    _cts.Cancel();
                }
            }
            // The action runs after the callback step ends, whether completed ran or was skipped;
            // if the work had already returned, completed runs first.
            _continueTask.ContinueWith( t =>
            {
                action?.Invoke();
            } );
        }

        public void TryCancelWithoutWaiting()
        {
            lock( _lock )
            {
                if( _canceled == true )
                {
                    return;
                }
                if( _canceled == null || _canceled == false )
                {
                    _canceled = true;
                    _cts.Cancel();
                }
            }
        }

        public void Dispose()
        {
            // The null check covers Dispose without a prior Run.
            _cts?.Dispose();
        }
    }
}
