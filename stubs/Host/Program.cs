// The start program (stand-in for Android's launcher): finds the app's [Activity(MainLauncher = true)],
// starts it through the Android stand-in, pumps the main looper until idle, lets the device's clock run
// for a while (default 30 s, or the seconds given as first argument) and prints each screen it reaches:
// the activity, its views (ids by resource name, types, texts), the dialogs shown; toasts and speech are
// printed by the stand-in as they happen ("TOAST: ...", "TTS: ...").
using System;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Views;
using Android.Widget;

static class Program
{
    static string lastScreen;

    static int Main(string[] args)
    {
        int seconds = args.Length > 0 && int.TryParse(args[0], out int s) ? s : 30;
        Assembly app = Assembly.Load("DialogoLite");
        Type launcher = app.GetTypes().FirstOrDefault(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
        if (launcher == null)
        {
            Console.Error.WriteLine("The app declares no [Activity(MainLauncher = true)].");
            return 2;
        }
        StandIn.ActivityResumed += a => PrintIfChanged();
        try
        {
            StandIn.Start(launcher);
            PrintIfChanged();
            for (int i = 0; i < seconds; i++)
            {
                StandIn.AdvanceTime(1000, 500);
                PrintIfChanged();
            }
        }
        catch (Exception e)
        {
            Console.WriteLine("CRASH: " + e);
            return 1;
        }
        return 0;
    }

    /// <summary>Prints the screen (top activity and its dialogs) when it is not the one printed last.</summary>
    static void PrintIfChanged()
    {
        var activity = StandIn.CurrentActivity;
        var screen = new System.Text.StringBuilder();
        if (activity == null) screen.AppendLine("== no activity (the app has finished)");
        else
        {
            var label = activity.GetType().GetCustomAttribute<ActivityAttribute>()?.Label;
            if (label != null && label.StartsWith("@string/"))
                label = activity.Resources.GetString(StandIn.ResourceId("string", label.Substring(8)));
            screen.AppendLine("== screen " + activity.GetType().FullName + (label != null ? " \"" + label + "\"" : ""));
            Print(activity.Window.DecorView, 1, screen);
        }
        foreach (var d in StandIn.Dialogs)
        {
            screen.AppendLine("  -- dialog " + d.GetType().Name + (d.Title != null ? " \"" + d.Title + "\"" : "")
                + (d is AlertDialog a && a.Message != null ? ": " + a.Message : "")
                + (d is AlertDialog b && b.ButtonTexts.Count > 0 ? " [" + string.Join("] [", b.ButtonTexts.Values) + "]" : ""));
            Print(d.Window.DecorView, 2, screen);
        }
        string text = screen.ToString();
        if (text == lastScreen) return;
        lastScreen = text;
        Console.Write(text);
    }

    /// <summary>One line per view that has an id or a text, indented by depth.</summary>
    static void Print(View view, int depth, System.Text.StringBuilder output)
    {
        if (view.Visibility == ViewStates.Gone) return;
        string text = view is TextView tv && tv.Text.Length > 0 ? " \"" + tv.Text.Replace("\n", "\\n") + "\"" : "";
        bool named = view.Id != View.NoId && view.Id != Window.IdAndroidContent;
        if (named || text.Length > 0)
            output.AppendLine(new string(' ', depth * 2) + view.GetType().Name + (named ? " #" + StandIn.ResourceName(view.Id) : "") + text
                + (view.Visibility == ViewStates.Invisible ? " (invisible)" : ""));
        if (view is ViewGroup g)
            for (int i = 0; i < g.ChildCount; i++) Print(g.GetChildAt(i), named ? depth + 1 : depth, output);
    }
}
