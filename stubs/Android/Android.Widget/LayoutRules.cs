// Stand-in for Android.Widget.LayoutRules (Mono.Android): RelativeLayout rules (real values).
namespace Android.Widget
{
    public enum LayoutRules
    {
        RightOf = 1,
        Below = 3,
        AlignParentLeft = 9,
        AlignParentTop = 10,
        AlignParentRight = 11,
        AlignParentBottom = 12,
        CenterInParent = 13,
        CenterHorizontal = 14,
        CenterVertical = 15,
    }
}
