// Stand-in for Android: the main looper. One thread runs every queued message in time order and
// is the SynchronizationContext of the app's code, so awaits resume on it as on Android.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace Android.Host
{
    internal sealed class MainLooper : SynchronizationContext
    {
        sealed class Message { public long Due; public long Seq; public Action Action; }

        static MainLooper instance;
        public static MainLooper Instance => instance ?? throw new InvalidOperationException("Android host is not booted (call AndroidHost.Boot)");
        public static MainLooper Running => instance;

        readonly object gate = new object();
        readonly List<Message> queue = new List<Message>();
        readonly Stopwatch clock = Stopwatch.StartNew();
        readonly Thread thread;
        long seq, lastActivity;
        bool busy, stopping;
        int pendingOps;

        MainLooper(System.Globalization.CultureInfo culture)
        {
            thread = new Thread(Loop) { IsBackground = true, Name = "main", CurrentCulture = culture, CurrentUICulture = culture };
        }

        public static MainLooper Start(System.Globalization.CultureInfo culture)
        {
            HttpTracker.Install();
            instance = new MainLooper(culture);
            instance.thread.Start();
            return instance;
        }

        public bool IsLooperThread => Thread.CurrentThread == thread;
        public long Now => clock.ElapsedMilliseconds;

        public void Post(Action action, long delayMillis)
        {
            lock (gate)
            {
                var m = new Message { Due = Now + Math.Max(0, delayMillis), Seq = seq++, Action = action };
                int i = queue.Count;
                while (i > 0 && (queue[i - 1].Due > m.Due)) i--;
                queue.Insert(i, m);
                lastActivity = Now;
                Monitor.PulseAll(gate);
            }
        }

        // Runs inline on the looper thread (as Activity.RunOnUiThread does), else queues.
        public void RunOnUiThread(Action action)
        {
            if (IsLooperThread) action(); else Post(action, 0);
        }

        public override void Post(SendOrPostCallback d, object state) => Post(() => d(state), 0);
        public override void Send(SendOrPostCallback d, object state) => Invoke(() => d(state));
        public override SynchronizationContext CreateCopy() => this;
        public override void OperationStarted() => BeginOperation();
        public override void OperationCompleted() => EndOperation();

        // Counts work in flight outside the queue (downloads, animations, async void).
        public void BeginOperation() { lock (gate) { pendingOps++; lastActivity = Now; } }
        public void EndOperation() { lock (gate) { pendingOps--; lastActivity = Now; Monitor.PulseAll(gate); } }

        // Runs the action on the looper and waits; exceptions are rethrown to the caller.
        public T Invoke<T>(Func<T> func)
        {
            if (IsLooperThread) return func();
            T result = default;
            Exception error = null;
            using (var done = new ManualResetEventSlim())
            {
                Post(() => { try { result = func(); } catch (Exception e) { error = e; } finally { done.Set(); } }, 0);
                done.Wait();
            }
            if (error != null) System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error).Throw();
            return result;
        }

        public void Invoke(Action action) => Invoke<object>(() => { action(); return null; });

        // True once nothing is due, nothing runs, no download, animation or HTTP request is
        // in flight, and that has held for settleMillis. Delayed messages not yet due don't count.
        public bool WaitIdle(int timeoutMillis, int settleMillis = 150)
        {
            var end = Now + timeoutMillis;
            while (true)
            {
                lock (gate)
                {
                    bool due = queue.Count > 0 && queue[0].Due <= Now;
                    bool quiet = !busy && !due && pendingOps <= 0 && HttpTracker.Pending <= 0;
                    if (quiet && Now - Math.Max(lastActivity, HttpTracker.LastActivity(clock)) >= settleMillis) return true;
                    if (Now >= end) return false;
                    Monitor.Wait(gate, 10);
                }
            }
        }

        public void Stop()
        {
            lock (gate) { stopping = true; queue.Clear(); Monitor.PulseAll(gate); }
            if (!IsLooperThread) thread.Join(2000);
            if (instance == this) instance = null;
        }

        void Loop()
        {
            SetSynchronizationContext(this);
            while (true)
            {
                Message m;
                lock (gate)
                {
                    while (true)
                    {
                        if (stopping) return;
                        if (queue.Count > 0 && queue[0].Due <= Now) break;
                        Monitor.Wait(gate, queue.Count > 0 ? (int)Math.Max(1, queue[0].Due - Now) : 200);
                    }
                    m = queue[0];
                    queue.RemoveAt(0);
                    busy = true;
                }
                // An exception is reported and the loop moves on to the next message. On Android
                // an uncaught exception on the main thread ends the app.
                try { m.Action(); }
                catch (Exception e) { AndroidHost.ReportError(e); }
                finally
                {
                    SetSynchronizationContext(this);
                    lock (gate) { busy = false; lastActivity = Now; Monitor.PulseAll(gate); }
                }
            }
        }
    }

    // Counts HttpClient/WebClient requests in flight (from the runtime's HTTP diagnostic
    // events) so that "idle" waits for answers from the servers.
    internal sealed class HttpTracker : IObserver<DiagnosticListener>, IObserver<KeyValuePair<string, object>>
    {
        static int installed, pending;
        static long lastTicks = Stopwatch.GetTimestamp();
        public static int Pending => Volatile.Read(ref pending);

        public static long LastActivity(Stopwatch clock)
        {
            var ago = (Stopwatch.GetTimestamp() - Interlocked.Read(ref lastTicks)) * 1000 / Stopwatch.Frequency;
            return clock.ElapsedMilliseconds - ago;
        }

        public static void Install()
        {
            if (Interlocked.Exchange(ref installed, 1) == 0) DiagnosticListener.AllListeners.Subscribe(new HttpTracker());
        }

        public void OnNext(DiagnosticListener listener)
        {
            if (listener.Name == "HttpHandlerDiagnosticListener")
                listener.Subscribe(this, (Predicate<string>)(n => n == "System.Net.Http.Request" || n == "System.Net.Http.Response"));
        }

        public void OnNext(KeyValuePair<string, object> e)
        {
            if (e.Key == "System.Net.Http.Request") Interlocked.Increment(ref pending);
            else if (e.Key == "System.Net.Http.Response") Interlocked.Decrement(ref pending);
            Interlocked.Exchange(ref lastTicks, Stopwatch.GetTimestamp());
        }

        public void OnError(Exception error) { }
        public void OnCompleted() { }
    }
}
