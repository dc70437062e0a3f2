/*
 * Shows the screen that appears when a licence check fails, using the error code passed in the
 * starting intent. When a network connection is found, it first sends the stored user details, a
 * device identifier and the error code to a remote script. It then shows the raw code in a toast
 * and opens an alert that cannot be dismissed, whose callback finishes the activity.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.OS;
using Android.Content.PM;
using Android.Content;
using Android.Content.Res;
using Android.Provider;
using Android.Widget;
using Base;
using Android.Net;
using Android.Net.Wifi;
using static Android.Provider.Settings;

namespace DraveBex
{
    [Activity(Label = "Fenvevik AAC", ScreenOrientation = ScreenOrientation.SensorLandscape)]
    public class FailActivity : Activity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            int count = 0;
            bool conn = false;
            string error = Intent.GetStringExtra("Error");
            // Checks the active network up to five times and stops at the first check that finds a
            // connection or one being set up.
            while (count < 5 && conn == false)
            {
                ConnectivityManager conMan = (ConnectivityManager)GetSystemService(Context.ConnectivityService);
                NetworkInfo activeConnection = conMan.ActiveNetworkInfo;
                // A null ActiveNetworkInfo means there is no network, so conn stays false for that
                // check.
                conn = activeConnection != null && activeConnection.IsConnectedOrConnecting;
                count++;
            }
            if (conn == true)
            {
                SecurityController s = new SecurityController();
                Base.Settings Dataset = new Base.Settings(this, "DATA", new SettingsOb(SecurityController.Salt, PackageName,
                                      Secure.GetString(ContentResolver, Secure.AndroidId)));
                Dictionary<string, string> values = new Dictionary<string, string>();
                string AndroidId = Secure.GetString(ContentResolver, Secure.AndroidId);
                string fingerprint = Build.Board + Build.Brand + Build.CpuAbi + Build.CpuAbi2 + Build.Display + Build.Host +
                Build.Id + Build.Manufacturer + Build.Manufacturer + Build.Model + Build.Tags + Build.User;
                WifiManager wifiManager = (WifiManager)GetSystemService(Context.WifiService);
                string MAcId = wifiManager.ConnectionInfo.MacAddress ?? "";
                // The device identifier joins the Wi-Fi MAC with its colons removed, the build
                // fingerprint and the Android ID; for example, a MAC of "AA:BB" adds "AABB", and a
                // missing MAC adds nothing.
                string hwid = MAcId.Replace(":", "") + fingerprint + AndroidId;
                // Any detail not yet stored is sent as an empty string.
                values.Add("name", Dataset.GetString("name", ""));
                values.Add("surname", Dataset.GetString("surname", ""));
                values.Add("email", Dataset.GetString("email", ""));
                values.Add("serial", Dataset.GetString("serial", ""));
                values.Add("iddevice", hwid);
                values.Add("error", error);
                var PhpUrl = "https://sysreg.example/senderror_android.php";
                string response = WebUtils.GetServerResponse(values, PhpUrl);
            }
            // The toast shows the raw error code whether or not the report was sent.
            Toast.MakeText(this, error.ToString(), ToastLength.Long).Show();
            // "banned" and "invalidCode" each get their own message; any other code falls through
            // to the invalid-licence title and message.
            if (error == "banned")
            {
                // The alert cannot be dismissed, so its callback, which finishes the activity, is
                // the only way off this screen.
                DialogUtils.UndismissableAlert(Resources.GetString(Resource.String.alertErrorTitle),
                    Resources.GetString(Resource.String.alertMsgBanned), false, delegate (Result res)
                    {
                        Finish();
                    }, this);
            }
            else if (error == "invalidCode")
            {
                DialogUtils.UndismissableAlert(Resources.GetString(Resource.String.alertErrorTitle),
                    Resources.GetString(Resource.String.alertMsgInvalidLicence), false, delegate (Result res)
                    {
                        Finish();
                    }, this);
            }
            else
            {
                DialogUtils.UndismissableAlert(Resources.GetString(Resource.String.alertInvalidLicenceTitle),
                   Resources.GetString(Resource.String.alertMsgInvalidLicence), false, delegate (Result res)
                   {
                       Finish();
                   }, this);
            }
        }
    }
}
