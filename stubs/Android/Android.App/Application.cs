// Stand-in for Android.App.Application (Mono.Android): the app's process-wide context.
namespace Android.App
{
    public class Application : Android.Content.ContextWrapper
    {
        public Application() { }

        /// <summary>The application context (Application.Context in Xamarin).</summary>
        public static Android.Content.Context Context => StandIn.Application;

        public virtual void OnCreate() { }
    }
}
