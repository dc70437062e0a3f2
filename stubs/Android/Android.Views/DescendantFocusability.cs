// Stand-in for Android.Views.DescendantFocusability (Mono.Android): who takes focus in a ViewGroup (real values).
namespace Android.Views
{
    public enum DescendantFocusability
    {
        BeforeDescendants = 131072,
        AfterDescendants = 262144,
        BlockDescendants = 393216,
    }
}
