// Stand-in for Android.Database.Sqlite.SQLiteException (Mono.Android). Part 004 imports the namespace
// and uses none of its types; this one type keeps the namespace present.
namespace Android.Database.Sqlite
{
    public class SQLiteException : Java.Lang.RuntimeException
    {
    }
}
