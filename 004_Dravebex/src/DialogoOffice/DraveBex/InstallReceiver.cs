/*
 * Declares a broadcast receiver for package install, add, remove, replace, data-cleared,
 * fully-removed and first-launch actions, restricted to the HOME category. OnReceive looks at the
 * intent's action and then compares the intent's Data Uri with Uris parsed from fixed package
 * strings. The branches for a match are empty, so a received broadcast changes no state.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Views.Accessibility;
using Android.Widget;
using Android.Webkit;
using Java.Lang;
using Java.Net;
using Android.Net;
//using Android.Icu.Text;
using Java.Util;
using System.Resources;
using Java.IO;

namespace DraveBex
{
	/// <summary>
	/// The filter lists nine entries and also carries the HOME category. Android matches an intent
	/// against a filter only if each category on the intent is also in the filter.
	/// </summary>
	[BroadcastReceiver]
	[IntentFilter(new[] { "android.intent.action.PACKAGE_ADDED", "android.intent.action.PACKAGE_REMOVED", "android.intent.action.INSTALL_PACKAGE", "android.intent.action.MY_PACKAGE_REPLACED", "android.intent.action.PACKAGE_REPLACED", "android.intent.extra.INSTALLER_PACKAGE_NAME", "android.intent.action.PACKAGE_DATA_CLEARED", "android.intent.action.PACKAGE_FULLY_REMOVED", "android.intent.action.PACKAGE_FIRST_LAUNCH" }, Categories = new[] { "android.intent.category.HOME" })]
	public class InstallReceiver : BroadcastReceiver
	{
		public override void OnReceive(Context context, Intent intent)
		{
			// An intent has exactly one Action, so at most one of these outer blocks runs for a
			// given broadcast.
			if (intent.Action == "android.intent.action.INSTALL_PACKAGE")
			{
				if(intent.Data == global::Android.Net.Uri.Parse("com.vellevia.dialogo.demo"))
				{
					
				}
				if (intent.Data == global::Android.Net.Uri.Parse("com.vellevia.dialogo"))
				{

				}
			}

			if (intent.Action == "android.intent.action.PACKAGE_ADDED")
			{
				if (intent.Data == global::Android.Net.Uri.Parse("com.vellevia.dialogo.demo"))
				{

				}
				if (intent.Data == global::Android.Net.Uri.Parse("com.vellevia.dialogo"))
				{

				}
			}
			if (intent.Action == "android.intent.action.PACKAGE_REMOVED")
			{
				// The removal, data-cleared and replaced checks build their Uris with a "package:"
				// scheme prefix. The install and added checks above use the bare package name.
				if (intent.Data == global::Android.Net.Uri.Parse("package:com.vellevia.dialogo.player"))
				{

				}
			}
			if (intent.Action == "android.intent.action.PACKAGE_DATA_CLEARED")
			{
				if (intent.Data == global::Android.Net.Uri.Parse("package:com.vellevia.dialogo.player"))
				{

				}
			}
			if (intent.Action == "android.intent.action.PACKAGE_REPLACED")
			{
				if (intent.Data == global::Android.Net.Uri.Parse("package:com.vellevia.player"))
				{
	
				}
			}
		}
	}

	/// <summary>
	/// Has no [BroadcastReceiver] or [IntentFilter] attribute, and its OnReceive has an empty body.
	/// </summary>
	public class TrasferReceiver : BroadcastReceiver
	{
		public override void OnReceive (Context context, Intent intent) {

		}
	}
}
