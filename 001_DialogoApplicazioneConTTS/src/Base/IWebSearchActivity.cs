/*
 * Abstract Activity declaring web-search callbacks for a clicked URL, a result path and a preview
 * TextView.
 */
using Android.App;
using Android.Widget;
using System;

namespace Base
{
	public abstract class IWebSearchActivity : Activity
	{
		public abstract void WebSearchClick(String url);

		public abstract void WebSearchComplete(String pathResult);

		public abstract TextView Anteprima();
	}
}
