// Part of the JNI stand-in (no Mono.Android counterpart): a "Java side" object that names its Java class
// itself (one C# class standing for several Java classes, e.g. each jeval function).
namespace Java.Interop
{
    internal interface IJavaSideObject
    {
        string JavaClassName { get; }
    }
}
