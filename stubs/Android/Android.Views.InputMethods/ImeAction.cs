// Stand-in for Android.Views.InputMethods.ImeAction (Mono.Android): the editor action key (real values).
namespace Android.Views.InputMethods
{
    public enum ImeAction
    {
        None = 1,
        Go = 2,
        Search = 3,
        Send = 4,
        Next = 5,
        Done = 6,
    }
}
