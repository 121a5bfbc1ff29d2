// Stand-in for Mono.Android's Android.OS: Bundle, Looper, Handler, AsyncTask; plus the device's
// stand-in-only PendingWork.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace Android.OS
{
    public class Bundle : Java.Lang.Object
    {
    }

    /// <summary>The message queue of a thread. The device runs the main one on its UI thread.</summary>
    public sealed class Looper : Java.Lang.Object
    {
        [ThreadStatic] static Looper _mine;
        static readonly Stopwatch Clock = Stopwatch.StartNew();

        readonly List<(long Due, long Seq, Action Run)> _queue = new List<(long, long, Action)>();
        long _seq;
        bool _executing, _quit;

        internal Looper()
        {
        }

        internal Thread Thread { get; private set; }
        internal long Processed;

        public static Looper MainLooper { get; internal set; }

        public static Looper MyLooper() => _mine;

        internal static long Now => Clock.ElapsedMilliseconds;

        internal bool IsCurrentThread => Thread == Thread.CurrentThread;

        internal void Post(Action run, long delayMillis = 0)
        {
            lock (_queue)
            {
                var item = (Now + Math.Max(0, delayMillis), _seq++, run);
                var i = _queue.FindIndex(q => q.Due > item.Item1);
                _queue.Insert(i < 0 ? _queue.Count : i, item);
                Monitor.PulseAll(_queue);
            }
        }

        /// <summary>True while a message runs or one falls due within the given time.</summary>
        internal bool BusyWithin(long millis)
        {
            lock (_queue)
                return _executing || (_queue.Count > 0 && _queue[0].Due <= Now + millis);
        }

        internal void Quit()
        {
            lock (_queue)
            {
                _quit = true;
                Monitor.PulseAll(_queue);
            }
        }

        /// <summary>Runs messages as they fall due until Quit; a message that throws goes to onCrash.</summary>
        internal void Loop(Action<Exception> onCrash)
        {
            _mine = this;
            Thread = Thread.CurrentThread;
            while (true)
            {
                Action run;
                lock (_queue)
                {
                    while (!_quit && (_queue.Count == 0 || _queue[0].Due > Now))
                        Monitor.Wait(_queue, _queue.Count == 0 ? Timeout.Infinite : (int)Math.Max(1, _queue[0].Due - Now));
                    if (_quit)
                        return;
                    run = _queue[0].Run;
                    _queue.RemoveAt(0);
                    _executing = true;
                }
                try
                {
                    run();
                }
                catch (Exception e)
                {
                    onCrash(e);
                }
                finally
                {
                    lock (_queue)
                    {
                        _executing = false;
                        Processed++;
                    }
                }
            }
        }
    }

    /// <summary>The UI thread's SynchronizationContext: posts to the main looper.</summary>
    internal sealed class LooperSynchronizationContext : SynchronizationContext
    {
        readonly Looper _looper;

        internal LooperSynchronizationContext(Looper looper)
        {
            _looper = looper;
        }

        public override void Post(SendOrPostCallback d, object state) => _looper.Post(() => d(state));

        public override void Send(SendOrPostCallback d, object state)
        {
            if (_looper.IsCurrentThread)
            {
                d(state);
                return;
            }
            using (var done = new ManualResetEventSlim())
            {
                _looper.Post(() =>
                {
                    try { d(state); }
                    finally { done.Set(); }
                });
                done.Wait();
            }
        }

        public override SynchronizationContext CreateCopy() => this;
    }

    public class Handler : Java.Lang.Object
    {
        readonly Looper _looper = Looper.MyLooper() ?? throw new Java.Lang.RuntimeException("Can't create handler inside thread that has not called Looper.prepare()");

        public bool PostDelayed(Action action, long delayMillis)
        {
            // Always true in this stub, even after the looper has quit. Android returns false when
            // the message cannot be queued, usually because the looper is exiting.
            _looper.Post(action, delayMillis);
            return true;
        }
    }

    /// <summary>Work the device waits for before it takes the app to be quiet.</summary>
    internal static class Busy
    {
        internal static int Tasks, Work;
        internal static readonly SemaphoreSlim Serial = new SemaphoreSlim(1);
    }

    /// <summary>Stand-in only: work in flight (an HTTP request) that the device waits for.</summary>
    internal static class PendingWork
    {
        public static IDisposable Begin()
        {
            Interlocked.Increment(ref Busy.Work);
            return new Done();
        }

        sealed class Done : IDisposable
        {
            int _disposed;

            public void Dispose()
            {
                if (Interlocked.Exchange(ref _disposed, 1) == 0)
                    Interlocked.Decrement(ref Busy.Work);
            }
        }
    }

    /// <summary>RunInBackground runs on a pool thread, one task at a time as on Android's serial
    /// executor; the other steps run on the UI thread.</summary>
    public abstract class AsyncTask<TParams, TProgress, TResult> : Java.Lang.Object
    {
        Looper _looper;

        protected abstract TResult RunInBackground(params TParams[] @params);

        protected virtual void OnPostExecute(TResult result)
        {
        }

        public AsyncTask<TParams, TProgress, TResult> Execute(params TParams[] @params)
        {
            // Android throws IllegalStateException when a task is executed a second time. This
            // stub has no such check and runs the task again.
            _looper = Looper.MainLooper;
            Interlocked.Increment(ref Busy.Tasks);
            ThreadPool.QueueUserWorkItem(_ =>
            {
                Busy.Serial.Wait();
                try
                {
                    var result = RunInBackground(@params);
                    _looper.Post(() =>
                    {
                        try { OnPostExecute(result); }
                        finally { Interlocked.Decrement(ref Busy.Tasks); }
                    });
                }
                catch (Exception e)
                {
                    // Android throws this wrapper on the background thread, where it ends the
                    // process. This stub throws it on the main looper instead, so it reaches the
                    // loop's crash handler.
                    _looper.Post(() =>
                    {
                        Interlocked.Decrement(ref Busy.Tasks);
                        throw new Java.Lang.RuntimeException("An error occurred while executing doInBackground()", e);
                    });
                }
                finally
                {
                    Busy.Serial.Release();
                }
            });
            return this;
        }
    }
}
