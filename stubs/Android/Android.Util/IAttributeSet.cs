// Stand-in for Android.Util.IAttributeSet (Mono.Android): the attributes of one layout element.
namespace Android.Util
{
    public interface IAttributeSet
    {
        string GetAttributeValue(string @namespace, string name);
        int GetAttributeIntValue(string @namespace, string attribute, int defaultValue);
    }
}
