// Stand-in for Android.Util.IAttributeSet (Mono.Android): the attributes of one layout element.
namespace Android.Util
{
    public interface IAttributeSet
    {
        int AttributeCount { get; }
        string GetAttributeName(int index);
        string GetAttributeValue(int index);
        string GetAttributeValue(string @namespace, string name);
        int GetAttributeIntValue(string @namespace, string attribute, int defaultValue);
        bool GetAttributeBooleanValue(string @namespace, string attribute, bool defaultValue);
    }
}
