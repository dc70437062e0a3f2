/*
 * Tracks the app's activities in one shared static list, in the order they were added, and closes
 * them in groups. Callers register each activity with addActivity. close deletes the Appunti
 * folder, then finishes and clears every entry. closeNormale finishes and removes only the
 * editing, text and command activities. GetLastContext returns the most recently added entry.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Net.Wifi.P2p;
using Android.Widget;

namespace Base
{
	public static class DActivityManager
	{

		public static List<Activity> activityList = new List<Activity>();

		public static void close()
		{
			try
			{
				// Deletion errors are swallowed so that a locked or missing folder never stops the
				// activities from being closed.
				if (Directory.Exists(GrigliaUtils.pathBase + "/Appunti/"))
				{
					Directory.Delete(GrigliaUtils.pathBase + "/Appunti/", true);
				}
			}
			catch { }
			if (activityList != null)
			{
				// Walks from the end so that RemoveAt does not shift entries not yet visited. Each
				// entry is removed even when Finish throws, so the list always ends empty.
				for (int i = activityList.Count - 1; i >= 0; i--)
				{
					try
					{
						activityList[i].Finish();
					}
					catch { }
					activityList.RemoveAt(i);
				}
			}
		}

        /// <summary>
        /// CLosing pages that must be closed when user is on user side
        /// </summary>
        public static void CloseToStartUserSide()
        {
            if (activityList != null)
            {
                // Matches on a substring of the local class name; matching activities are finished
                // but are not removed from the list.
                foreach (var a in activityList)
                    if (a.LocalClassName.Contains("LatoUtente"))
                        a.Finish(); 
            }
        }

        public static void addActivity(Activity newAct)
		{
			activityList.Add(newAct);
		}

		/// <summary>
		/// Chiude le activity ModificaContenutiActivity, TestoActivity e ComandiActivity
		/// </summary>
		public static void closeNormale()
		{
			try
			{
				// Loops backward for the same reason as in close: removing index i leaves every
				// lower index unchanged.
				for (int i = activityList.Count - 1; i >= 0; i--)
				{
					string activityClass = activityList[i].LocalClassName;
					if (activityClass.Contains("ModificaContenutiActivity") ||
						activityClass.Contains("TestoActivity") || activityClass.Contains("ComandiActivity"))
					{
						activityList[i].Finish();
						activityList.RemoveAt(i);
					}
				}
			}
			catch (Exception ex)
			{
				DialogUtils.SaveError("DActivityManager - closeNormale()", ex.Message + "\n" + ex.Data);
			}
		}

		/// <summary>
		/// Metodo che rimuove l'ultima activity lanciata
		/// </summary>
		public static void removeActivity()
		{
			try
			{
				// Drops only the last list entry; the activity itself is not finished here.
				if (activityList.Count > 0)
					activityList.RemoveAt(activityList.Count - 1);
			}
			catch(Exception ex)
			{
				DialogUtils.SaveError("DActivityManager - removeActivity()", ex.Message + "\n" + ex.Data);
			}
		}

		/// <summary>
		/// Questa funzione restituisce l'ultimo oggetto di tipo context salvato
		/// </summary>
		public static Android.Content.Context GetLastContext()
		{
			if (activityList != null && activityList.Count > 0)
				return activityList.Last();
			else
				return null;
		}
	}
}
