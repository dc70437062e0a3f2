// Stand-in for Android.Content.ContextWrapper (Mono.Android): a Context delegating to a base context.
namespace Android.Content
{
    public class ContextWrapper : Context
    {
        public ContextWrapper() { }

        public ContextWrapper(Context @base) { BaseContext = @base; }

        public Context BaseContext { get; private set; }

        protected void AttachBaseContext(Context @base) { BaseContext = @base; }
    }
}
