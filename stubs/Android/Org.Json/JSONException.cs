// Stand-in for Org.Json.JSONException (Mono.Android). Part 003 imports Org.Json and uses none of its
// types; this one type keeps the namespace present.
namespace Org.Json
{
    public class JSONException : Java.Lang.Exception
    {
    }
}
