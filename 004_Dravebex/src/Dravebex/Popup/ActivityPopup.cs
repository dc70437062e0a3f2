/*
 * Base for Activity-bound popups; each subclass builds and shows its dialog in Show.
 */
using Android.App;

namespace DraveBex
{
    public abstract class ActivityPopup
    {
        protected Activity parent;

		public ActivityPopup(Activity parent)
		{
			this.parent = parent;
		}

        public abstract void Show();
    }
}
