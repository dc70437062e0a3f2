/*
 * Abstract activity base whose subclasses supply the DialogSpeechText.
 */
using Android.App;

namespace Base
{
	public abstract class ISpeakActivity : Activity
	{
		public abstract DialogSpeechText GetSpeechText ();
	}
}
