// Stand-in for Java.Lang.Runnable (Mono.Android): an IRunnable wrapping a .NET Action.
using System;

namespace Java.Lang
{
    public class Runnable : Object, IRunnable
    {
        readonly Action handler;

        public Runnable() { }

        public Runnable(Action handler) { this.handler = handler; }

        public virtual void Run() { handler?.Invoke(); }
    }
}
