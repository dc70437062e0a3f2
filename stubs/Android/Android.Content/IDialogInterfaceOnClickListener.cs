// Stand-in for Android.Content.IDialogInterfaceOnClickListener (Mono.Android): a dialog button or item was pressed.
namespace Android.Content
{
    public interface IDialogInterfaceOnClickListener
    {
        void OnClick(IDialogInterface dialog, int which);
    }
}
