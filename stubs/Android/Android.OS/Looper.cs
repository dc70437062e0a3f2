// Stand-in for Android.OS.Looper (Mono.Android): the main thread's message queue.
// The stand-in runs it deterministically: messages run only when the host or a test
// pumps it (Android.App.StandIn.RunUntilIdle / AdvanceTime), on a virtual clock.
using System;
using System.Collections.Generic;

namespace Android.OS
{
    public sealed class Looper : Java.Lang.Object
    {
        static readonly Looper main = new Looper();

        internal sealed class Entry
        {
            public long When;
            public long Seq;
            public Action Run;
            public Handler Owner;
            public object Token;
        }

        internal readonly object Gate = new object();
        readonly List<Entry> queue = new List<Entry>();
        long seq;

        /// <summary>Virtual time of the queue, in milliseconds.</summary>
        internal long Now;

        /// <summary>The thread that pumps the queue (the "UI thread").</summary>
        internal System.Threading.Thread OwnerThread = System.Threading.Thread.CurrentThread;

        Looper() { }

        public static Looper MainLooper => main;

        public static void Prepare() { }

        internal static bool IsMainThread => System.Threading.Thread.CurrentThread == main.OwnerThread;

        public Java.Lang.Thread Thread => Java.Lang.Thread.CurrentThread();

        internal void Enqueue(Action run, long delayMillis, Handler owner, object token)
        {
            lock (Gate)
            {
                queue.Add(new Entry { When = Now + Math.Max(0, delayMillis), Seq = seq++, Run = run, Owner = owner, Token = token });
                System.Threading.Monitor.PulseAll(Gate);
            }
        }

        internal void Remove(Handler owner, object token)
        {
            lock (Gate)
                queue.RemoveAll(e => e.Owner == owner && (token == null || Equals(e.Token, token)));
        }

        /// <summary>Runs the earliest message that is due; false when none is due.</summary>
        internal bool RunOneDue()
        {
            Entry next = null;
            lock (Gate)
            {
                foreach (var e in queue)
                    if (e.When <= Now && (next == null || e.When < next.When || (e.When == next.When && e.Seq < next.Seq)))
                        next = e;
                if (next == null) return false;
                queue.Remove(next);
            }
            next.Run();
            return true;
        }

        /// <summary>The virtual time of the earliest pending message, or null.</summary>
        internal long? NextWhen()
        {
            lock (Gate)
            {
                long? min = null;
                foreach (var e in queue)
                    if (min == null || e.When < min) min = e.When;
                return min;
            }
        }

        internal void Clear() { lock (Gate) queue.Clear(); }

        /// <summary>The main thread's SynchronizationContext, as Xamarin.Android installs one: what the main
        /// thread awaits goes on, after the await, as a message of the main looper.</summary>
        internal sealed class MainContext : System.Threading.SynchronizationContext
        {
            internal static readonly MainContext Instance = new MainContext();
            public override void Post(System.Threading.SendOrPostCallback d, object state) => main.Enqueue(() => d(state), 0, null, null);
            public override System.Threading.SynchronizationContext CreateCopy() => this;
        }
    }
}
