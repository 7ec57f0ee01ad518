// Stands in for the phone's UI thread: one thread runs every posted action in turn. MAUI's
// Dispatcher (with its timers), MainThread and every await begun on it post here.
using System.Collections.Concurrent;

namespace GartaTra.Host;

public sealed class MainLoop : IDispatcher, IDispatcherProvider
{
    readonly BlockingCollection<Action> _queue = new();
    readonly Thread _thread;
    int _pending;
    long _lastRun = Environment.TickCount64;

    /// <summary>Gets what an action on the loop threw and did not catch.</summary>
    public Action<Exception> Error;

    public MainLoop()
    {
        _thread = new Thread(Run) { IsBackground = true, Name = "main" };
        _thread.Start();
    }

    public bool IsLoopThread => Thread.CurrentThread == _thread;

    public void Post(Action action)
    {
        Interlocked.Increment(ref _pending);
        try
        {
            _queue.Add(action);
        }
        catch (InvalidOperationException)
        {
            // The loop has stopped: the app no longer runs, so what it posts is dropped.
            Interlocked.Decrement(ref _pending);
        }
    }

    void Run()
    {
        SynchronizationContext.SetSynchronizationContext(new LoopContext(this));
        // The phone of a customer in Mexico: amounts and dates read as there, in all the app runs.
        System.Globalization.CultureInfo.CurrentCulture = System.Globalization.CultureInfo.CurrentUICulture = new("es-MX");
        foreach (var action in _queue.GetConsumingEnumerable())
        {
            try { action(); }
            catch (Exception e) { Error?.Invoke(e); }
            finally
            {
                _lastRun = Environment.TickCount64;
                Interlocked.Decrement(ref _pending);
            }
        }
    }

    /// <summary>Runs work on the loop and waits for its task, at most timeout.</summary>
    public T Invoke<T>(Func<Task<T>> work, TimeSpan timeout)
    {
        if (IsLoopThread)
            throw new InvalidOperationException("Invoke from the loop itself would wait forever.");
        var done = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
        Post(async () =>
        {
            try { done.SetResult(await work()); }
            catch (Exception e) { done.SetException(e); }
        });
        if (Task.WhenAny(done.Task, Task.Delay(timeout)).GetAwaiter().GetResult() != done.Task)
            throw new TimeoutException($"still running after {timeout.TotalSeconds:0} s");
        return done.Task.GetAwaiter().GetResult();
    }

    public T Invoke<T>(Func<T> work) => Invoke(() => Task.FromResult(work()), TimeSpan.FromSeconds(30));

    /// <summary>
    /// Waits until nothing has been queued or run for quiet (work still on a timer, the network or
    /// a Task.Delay is not seen), at most max.
    /// </summary>
    public void Settle(TimeSpan quiet, TimeSpan max)
    {
        var end = Environment.TickCount64 + (long)max.TotalMilliseconds;
        while (Environment.TickCount64 < end)
        {
            if (Volatile.Read(ref _pending) == 0 && Environment.TickCount64 - Volatile.Read(ref _lastRun) >= quiet.TotalMilliseconds)
                return;
            Thread.Sleep(20);
        }
    }

    public void Stop() => _queue.CompleteAdding();

    // IDispatcherProvider: every thread is sent to the one loop.
    public IDispatcher GetForCurrentThread() => this;

    public bool IsDispatchRequired => !IsLoopThread;

    public bool Dispatch(Action action)
    {
        Post(action);
        return true;
    }

    public bool DispatchDelayed(TimeSpan delay, Action action)
    {
        Timer timer = null;
        timer = new Timer(_ =>
        {
            timer.Dispose();
            Post(action);
        });
        timer.Change(delay, Timeout.InfiniteTimeSpan);
        return true;
    }

    public IDispatcherTimer CreateTimer() => new LoopTimer(this);

    sealed class LoopContext(MainLoop loop) : SynchronizationContext
    {
        public override void Post(SendOrPostCallback d, object state) => loop.Post(() => d(state));

        public override void Send(SendOrPostCallback d, object state)
        {
            if (loop.IsLoopThread)
                d(state);
            else
                loop.Invoke(() => { d(state); return true; });
        }

        public override SynchronizationContext CreateCopy() => this;
    }

    sealed class LoopTimer(MainLoop loop) : IDispatcherTimer
    {
        Timer _timer;

        public TimeSpan Interval { get; set; }
        public bool IsRepeating { get; set; } = true;
        public bool IsRunning { get; private set; }
        public event EventHandler Tick;

        public void Start()
        {
            if (IsRunning)
                return;
            IsRunning = true;
            Timer timer = null;
            timer = _timer = new Timer(_ => loop.Post(() => Fire(timer)));
            timer.Change(Interval, IsRepeating ? Interval : Timeout.InfiniteTimeSpan);
        }

        void Fire(Timer from)
        {
            if (!IsRunning || from != _timer)
                return;
            if (!IsRepeating)
                Stop();
            Tick?.Invoke(this, EventArgs.Empty);
        }

        public void Stop()
        {
            IsRunning = false;
            _timer?.Dispose();
            _timer = null;
        }
    }
}
