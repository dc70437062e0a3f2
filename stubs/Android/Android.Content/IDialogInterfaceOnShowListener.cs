// Stand-in for Android.Content.IDialogInterfaceOnShowListener (Mono.Android): a dialog was shown.
namespace Android.Content
{
    public interface IDialogInterfaceOnShowListener
    {
        void OnShow(IDialogInterface dialog);
    }
}
