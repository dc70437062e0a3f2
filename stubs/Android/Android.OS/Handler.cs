// Stand-in for Android.OS.Handler (Mono.Android): posts work to the main looper.
using System;

namespace Android.OS
{
    public class Handler : Java.Lang.Object
    {
        readonly Looper looper;
        readonly Action<Message> callback;

        /// <summary>
        /// Android binds to the calling thread's looper; this stub always uses the main looper.
        /// </summary>
        public Handler() { looper = Looper.MainLooper; }

        /// <summary>
        /// A null looper falls back to the main looper here; Android throws NullPointerException.
        /// </summary>
        public Handler(Looper looper) { this.looper = looper ?? Looper.MainLooper; }

        public Handler(Action<Message> handler) { looper = Looper.MainLooper; callback = handler; }

        public Handler(Looper looper, Action<Message> handler) { this.looper = looper ?? Looper.MainLooper; callback = handler; }

        public Looper Looper => looper;

        public bool Post(Action action) { looper.Enqueue(action, 0, this, action); return true; }

        public bool Post(Java.Lang.IRunnable r) { looper.Enqueue(r.Run, 0, this, r); return true; }

        public bool PostDelayed(Action action, long delayMillis) { looper.Enqueue(action, delayMillis, this, action); return true; }

        public bool PostDelayed(Java.Lang.IRunnable r, long delayMillis) { looper.Enqueue(r.Run, delayMillis, this, r); return true; }

        public void RemoveMessages(int what) { looper.Remove(this, new MessageToken(what)); }

        public Message ObtainMessage() => new Message { Target = this };

        public Message ObtainMessage(int what) => new Message { Target = this, What = what };

        public Message ObtainMessage(int what, Java.Lang.Object obj) => new Message { Target = this, What = what, Obj = obj };

        public bool SendEmptyMessage(int what) => SendMessageDelayed(ObtainMessage(what), 0);

        public bool SendMessageDelayed(Message msg, long delayMillis)
        {
            msg.Target = this;
            looper.Enqueue(() => DispatchMessage(msg), delayMillis, this, new MessageToken(msg.What));
            return true;
        }

        public virtual void DispatchMessage(Message msg)
        {
            if (callback != null) callback(msg);
            else HandleMessage(msg);
        }

        public virtual void HandleMessage(Message msg) { }

        sealed class MessageToken
        {
            readonly int what;
            public MessageToken(int what) { this.what = what; }
            public override bool Equals(object obj) => obj is MessageToken t && t.what == what;
            public override int GetHashCode() => what;
        }
    }
}
