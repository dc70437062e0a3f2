/*
 * Brings background images into a grid's Tmp folder, which sits under GrigliaUtils.pathStrutture,
 * then "/Griglie/" and the grid's nomeGriglia, and names each copy sfondo plus a new GUID. Images
 * come from the camera, the gallery picker, a paint activity or a web image search. TakeAPicture
 * and FilesOnClick start activities under the request codes below, and the receiving activity
 * passes each result to GetPathFromActivityResult, which returns the final path or "". The camera
 * branch reuses the _file set by TakeAPicture, so the same ImageUtils instance must handle both
 * calls. The WebView clients steer the search pages and hand image URLs to
 * IWebSearchActivity.WebSearchClick; DownloadTask fetches an image, writes it to Tmp and reports
 * back through WebSearchComplete.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;

using Android.Webkit;
using Android.OS;
using Android.App;
using Android.Content;
using Android.Database;
using Android.Provider;
using Android.Views;
using Android.Runtime;
using Android.Widget;
using Android.Graphics;

using Java.IO;
using Java.Lang;
using Base;
using System.Net;
using System.IO.Compression;

namespace DialogoBuilderLib
{
	public class ImageUtils
	{
		/// <summary>
		/// Destination in the grid's Tmp folder, set by TakeAPicture and read back by the PhotoId
		/// branch of GetPathFromActivityResult.
		/// </summary>
		private Java.IO.File _file;
		/// <summary>
		/// File in the public Pictures folder that the camera app writes into.
		/// </summary>
		private Java.IO.File tmpfile;

		/// <summary>
		/// Only builds the path; the file itself is not created. The same name always gives the
		/// same path, which is how the PhotoId branch finds the camera's output again.
		/// </summary>
		public Java.IO.File CreateFileTmp (string fileName)
		{
			Java.IO.File dir = Android.OS.Environment.GetExternalStoragePublicDirectory (Android.OS.Environment.DirectoryPictures);
			dir.Mkdirs ();
			return new Java.IO.File (dir, fileName);
		}

		public void TakeAPicture (Activity reqActivity)
		{
			Intent intent = new Intent (MediaStore.ActionImageCapture);
			CreateDirectoryForPictures ();
			// The placeholder is created empty now and is overwritten once the photo arrives.
			_file = new Java.IO.File (string.Format (Base.GrigliaUtils.pathStrutture + "/Griglie/" + GrigliaUtils.parent.nomeGriglia + "/Tmp/sfondo{0}.jpg", System.Guid.NewGuid()));
			_file.CreateNewFile ();

			// The camera writes to a Pictures file with the same name; "output" is the
			// MediaStore.ExtraOutput key, so the app saves the full image there.
			tmpfile = CreateFileTmp (_file.Name);
			intent.PutExtra ("output", DialogUtils.UriPerAltreApp (reqActivity, tmpfile));
			// SetFlags replaces any existing flags with the write grant on the output URI.
			intent.SetFlags (ActivityFlags.GrantWriteUriPermission);

			reqActivity.StartActivityForResult (intent, PhotoId);
		}

		/// <summary>
		/// Lets the user pick any image type through a chooser; the result returns under
		/// PickImageId.
		/// </summary>
		public void FilesOnClick (Activity reqActivity)
		{
			Intent intent = new Intent ();
			intent.SetType ("image/*");
			intent.SetAction (Intent.ActionGetContent);
			reqActivity.StartActivityForResult (
				Intent.CreateChooser (intent, reqActivity.Resources.GetString (Resource.String.chooseImage)), PickImageId);

		}

		/// <summary>
		/// True when at least one activity answers the capture intent under the default category.
		/// </summary>
		public bool IsThereAnAppToTakePictures (Activity parent)
		{
			Intent intent = new Intent (MediaStore.ActionImageCapture);
			IList<Android.Content.PM.ResolveInfo> availableActivities =
				parent.PackageManager.QueryIntentActivities (intent, Android.Content.PM.PackageInfoFlags.MatchDefaultOnly);
			return availableActivities != null && availableActivities.Count > 0;
		}

		/// <summary>
		/// Directory.CreateDirectory also creates any missing parent folders.
		/// </summary>
		public void CreateDirectoryForPictures ()
		{
			if (!Directory.Exists (Base.GrigliaUtils.pathStrutture + "/Griglie/" + GrigliaUtils.parent.nomeGriglia + "/Tmp")) {
				Directory.CreateDirectory (Base.GrigliaUtils.pathStrutture + "/Griglie/" + GrigliaUtils.parent.nomeGriglia + "/Tmp");
			}
		}

		/// <summary>
		/// Dispatches on the request code and returns "" on cancel, on a missing path, on an
		/// unknown code or after a failed copy; the copy failures also show a toast.
		/// </summary>
		public string GetPathFromActivityResult (Activity receiver, int requestCode, Result resultCode, Intent data)
		{
			CreateDirectoryForPictures ();
			if (requestCode == PickImageId && resultCode == Result.Ok && data != null) {
				Android.Net.Uri uri = data.Data;

				//Get the image from the external filesystem
				string image = Base.GrigliaUtils.GetPathToImage (receiver, uri);

				//Take a copy of that image to use
				_file = 
					new Java.IO.File (
						string.Format (Base.GrigliaUtils.pathStrutture + "/Griglie/" + GrigliaUtils.parent.nomeGriglia + "/Tmp/sfondo{0}."+Base.DialogUtils.GetEstensione(image), System.Guid.NewGuid ()));

				// The picked file is copied in 4 KB chunks until Read returns -1; the copy keeps
				// the source's extension from GetEstensione.
				Java.IO.InputStream inp = null;
				Java.IO.OutputStream outp = null;
				try{
					inp = new Java.IO.FileInputStream(image);
					outp = new Java.IO.FileOutputStream(_file.Path);

					byte[] buf = new byte[4096];

					int l;
					while ((l = inp.Read(buf)) != -1) {

						outp.Write(buf, 0, l);
					}
					inp.Close();
					inp = null;
					outp.Flush();
					outp.Close();
					outp = null;

					return _file.Path;
				}catch{
					Toast.MakeText (receiver, Resource.String.tMsgErrorBgAcquisition, ToastLength.Short).Show ();
					return "";
				}
			} else if (requestCode == PhotoId && resultCode == Result.Ok) {
				// Rebuilds the camera's temporary path from _file.Name, overwrites the empty
				// placeholder with it and deletes the temporary file, so only the Tmp copy
				// remains.
				try{
					string tmpDest = CreateFileTmp (_file.Name).Path;
					System.IO.File.Copy (tmpDest, _file.Path, true);
					System.IO.File.Delete (tmpDest);

					return _file.Path;
				}catch{
					Toast.MakeText (receiver, Resource.String.tMsgErrorBgAcquisition, ToastLength.Short).Show ();
					return "";
				}
			}

			// The paint activity returns its own path in the "PathImg" extra; if that is null or
			// empty, the method falls through to "".
			if (requestCode == PaintId && resultCode == Result.Ok && data != null) {
				bool estesa = data.GetBooleanExtra ("Estesa", false);
				string path = data.GetStringExtra ("PathImg");

				if (path != "" && path != null) {
					return path;
				}
			}

			return "";
		}

		/// <summary>
		/// Request codes that tell activity results apart; they must stay distinct.
		/// </summary>
		public static readonly int PhotoId = 999;
		public static readonly int PickImageId = 1000;
		public static readonly int PaintId = 1001;
		public static readonly int WebSearchId = 1002;

		/// <summary>
		/// Returning false lets the WebView load a URL itself; returning true means this client has
		/// handled it.
		/// </summary>
		public class SearchWebClient : WebViewClient
		{
			IWebSearchActivity parentActivity;
			public SearchWebClient(IWebSearchActivity parentActivity):base(){
				this.parentActivity = parentActivity;
			}
			public override bool ShouldOverrideUrlLoading (WebView view, string url)
			{
				System.Console.WriteLine(url);
				System.Console.WriteLine(url);

				string readyUrl = url;
				// With a Chinese locale, any bing.com URL is replaced by the cn host's search URL
				// before matching.
				if(view.Resources.Configuration.Locale.Language.ToUpper() == "ZH" && url.Contains("bing.com"))
					readyUrl = "http://cn.bing.com/images/search?";
				// Home and image-section pages load normally.
				if (readyUrl == "http://www.bing.com/" ||
					readyUrl.Contains("http://www.bing.com/?scope=images") ||
					readyUrl.Contains("http://www.bing.com/images/trending?") ||
					readyUrl.Contains("http://www.bing.com/images/favorites?")||
					readyUrl.Contains("http://cn.bing.com/") || 
					readyUrl.Contains("http://cn.bing.com/images/search"))
				{
					return false;
				}else if (readyUrl.Contains("g.msn.com/1ewbingwin8/settingsTOUit-it")
						  || (readyUrl.ToLower())
				          .Contains("windows.microsoft.com/it-it/windows-live/microsoft_services_agreement")
				          || readyUrl.Contains("windows.microsoft.com/it-IT/" +
				                            "windows-live/microsoft-service-agreement")
				          || readyUrl.Contains("windows.microsoft.com/it-it/" +
				                            "windows-live/microsoft-services-agreement")
				          || readyUrl.Contains("microsoft.com/privacystatement/it-it/" +
				                            "bing/default.aspx")
				          || readyUrl.Contains("go.microsoft.com/fwlink/?LinkId=248686&CLCID=410")
						  || readyUrl.Contains("g.msn.com/1ewbingwin8/settingsTOUit-IT")
						  || readyUrl.Contains("go.microsoft.com/fwlink/?LinkId=248686")
				          || readyUrl.Contains("go.microsoft.com/fwlink/?LinkID=246338")) {
					// The listed terms and privacy pages also load normally.
					return false;
				}else {
					if (readyUrl.Contains("www.bing.com/search?q") ||
						readyUrl.Contains("www.bing.com/?q") ||
						readyUrl.Contains("cn.bing.com/")) {
						readyUrl = readyUrl.Replace(".com/", ".com/images/");
						System.Console.WriteLine(readyUrl);
						view.LoadUrl(readyUrl);
						base.ShouldOverrideUrlLoading (view, readyUrl);
					}
					// This check uses the original url, not the rewritten one.
					if (url.Contains("www.bing.com/images/search?q")||
					    url.Contains("www.bing.com/images/search?filt") ||
						url.Contains("cn.bing.com/images/search?")
					    ) {
						return false;
					}else {
						// Any other URL is treated as a possible image link; with exactly one '#',
						// the extension is taken from the part before it.
						string estensione = DialogUtils.GetEstensione(url);
						string[] urlSplit = url.Split('#');
						if(urlSplit.Length == 2)
							estensione = DialogUtils.GetEstensione(urlSplit[0]);

						// A substring match, so an extension such as "jpg?x" still counts as an
						// image.
						if (estensione.ToLower().Contains("jpg") ||
							estensione.ToLower().Contains("gif") ||
							estensione.ToLower().Contains("png") ||
							estensione.ToLower().Contains("jpeg")) {
							parentActivity.WebSearchClick(url);
						}
						// Returns true even for non-images, so the WebView never navigates to
						// these URLs.
						return true;
					}
				}

			}
		}

		public class SearchWebChromeClient : WebChromeClient
		{
			IWebSearchActivity mParentActivity;

			public SearchWebChromeClient(IWebSearchActivity parentActivity)
			{
				mParentActivity = parentActivity;
			}

			/// <summary>
			/// SetProgress takes 0 to 10000, hence the factor of 100; at 100% the preview text
			/// returns to the button label.
			/// </summary>
			public override void OnProgressChanged(WebView view, int newProgress)
			{
				mParentActivity.Anteprima().Text = string.Format("Caricamento pagina: {0}%", newProgress);
				((Activity)mParentActivity).SetProgress(newProgress * 100);
				if (newProgress == 100) {
					mParentActivity.Anteprima().SetText(Resource.String.btnWebSource);
				}
			}
		}

		/// <summary>
		/// Returns false on every path, so the touch is never consumed and the WebView handles it
		/// as usual.
		/// </summary>
		public bool WebViewTouch (IWebSearchActivity parent, View v, MotionEvent e)
		{
			WebView.HitTestResult result = ((WebView)v).GetHitTestResult ();
			if (result != null && result.Extra != null) {
				if (((WebView)v).Url.Contains ("first=") && e.Action == MotionEventActions.Up) {
					if (result.Extra.Contains ("mm.bing.net/th?id")) {
						string received = result.Extra;
						if (received.Contains ("w=") && received.Contains ("h=")) {
							received.Replace ("w=", "");
							received.Replace ("h=", "");
						}
					}
				}
			}
			return false;

		}



		/// <summary>
		/// The constructor shows the popup and starts the download; the completion handler stores
		/// the bytes in ms and calls Execute on the UI thread, RunInBackground writes them to a Tmp
		/// file, and OnPostExecute reports the outcome. ms must be set before Execute runs.
		/// </summary>
		public class DownloadTask : AsyncTask<int,int,int> {

			private Java.IO.File _file ;
			string url;
			IWebSearchActivity parent;
			AlertDialog popup;
			ProgressBar pb;
			/// <summary>
			/// The close button sets annullato, which clears downloading and stops the write loop.
			/// </summary>
			bool downloading;
			bool annullato;
			long max;
			System.IO.MemoryStream ms;

			public DownloadTask(string url, IWebSearchActivity parent):base(){
				this.url = url;
				this.parent = parent;
				LayoutInflater li = LayoutInflater.From ((Context)parent);
				View popupView =li.Inflate (Resource.Layout.downloadPopupLayout, null); 

				popup = new AlertDialog.Builder((Context)parent).Create ();
				popup.Show ();
				Window win = popup.Window;
				win.SetContentView (popupView);

				TextView txtTitle = (TextView)win.FindViewById (Resource.Id.title);
				DialogUtils.InitializeHeadFont (txtTitle,DialogUtils.dm.WidthPixels*2);
				txtTitle.SetText(Resource.String.pdDownloadImageTitle);

				Button btnclose = (Button)win.FindViewById (Resource.Id.btnclose);
				btnclose.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.03);
				btnclose.LayoutParameters.Height = (int)(DialogUtils.dm.WidthPixels * 0.03);
				btnclose.Click += (object sender, EventArgs e) => {
					AnnullaDownload ();
				};

				LinearLayout lineMessage = (LinearLayout)win.FindViewById (Resource.Id.lineMessage);
				lineMessage.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.400);

				TextView txtMessage = (TextView)win.FindViewById (Resource.Id.message);
				DialogUtils.InitializeHeadFont (txtMessage,DialogUtils.dm.WidthPixels);
				txtMessage.SetText (Resource.String.pdMsgDownload);
				txtMessage.LayoutParameters.Height = (int)(DialogUtils.dm.HeightPixels * 0.200);

				pb = (ProgressBar)win.FindViewById (Resource.Id.progressBar);
				pb.Progress = 0;
				pb.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.350);
				pb.LayoutParameters.Height = (int)(DialogUtils.dm.HeightPixels * 0.040);

				WebClient wc = new WebClient ();

				// The download starts only once the progress bar's message queue runs the posted
				// action.
				pb.Post((Action)(() => {
					wc.DownloadProgressChanged += new DownloadProgressChangedEventHandler(UpdateDownloadProgress);
					wc.DownloadDataCompleted += DownloadDataCompleted;
					wc.DownloadDataAsync(new Uri(url));}));
			}

			public void UpdateDownloadProgress(object sender, DownloadProgressChangedEventArgs e){
				OnProgressUpdate (new int[]{ e.ProgressPercentage });
			}


			/// <summary>
			/// e.Result throws when the download failed or was cancelled; the catch then calls
			/// OnPostExecute(-1) while _file is still null, which gives the tDownloadFail toast.
			/// </summary>
			public void DownloadDataCompleted(object sender, DownloadDataCompletedEventArgs e){
				try{
					ms = new System.IO.MemoryStream(e.Result);

					((Activity)parent).RunOnUiThread(() => {
						Execute();
					});
				}catch{
					((Activity)parent).RunOnUiThread(() => {
						OnPostExecute(-1);
					});
				}
			}

			/// <summary>
			/// downloading stays false if the user cancelled before Execute.
			/// </summary>
			protected override void OnPreExecute ()
			{
				popup.Show ();
				downloading = !annullato;
			}

			void AnnullaDownload(){
				annullato = true;
				downloading = false;
			}

			protected override void OnProgressUpdate (params int[] o)
			{
				pb.Progress = o [0];
			}

			protected override int RunInBackground (params int[] o)
			{
				try{
					string dir = Base.GrigliaUtils.pathStrutture + "/Griglie/"+GrigliaUtils.parent.nomeGriglia + "/Tmp/";
					if(!Directory.Exists(dir))
						Directory.CreateDirectory(dir);
					_file = new Java.IO.File (string.Format (Base.GrigliaUtils.pathStrutture + "/Griglie/"+GrigliaUtils.parent.nomeGriglia + "/Tmp/sfondo{0}." + Base.DialogUtils.GetEstensione(url), System.Guid.NewGuid()));

					Java.IO.InputStream inp = null;
					Java.IO.OutputStream outp = null;
					inp = new Java.IO.DataInputStream(ms);
					// Rough chunk count for progress: 40,640 bytes gives max 10, and each chunk
					// adds 10%, stopping at max. Data shorter than 4,064 bytes gives 0 and no
					// updates.
					max = (long)(ms.Length/(4096-32));
					int dexOut = 0;
					outp = new Java.IO.FileOutputStream(_file.Path);

					byte[] buf = new byte[4096];

					int l;
					// The loop ends early when cancelled, and the method then returns -1.
					while ((l = inp.Read(buf))!= -1 && downloading) {
						outp.Write(buf, 0, l);
						if(max != 0 && dexOut < max)
							OnProgressUpdate((int)((++dexOut)*100/max));
					}
					inp.Close();
					inp = null;
					outp.Flush();
					outp.Close();
					outp = null;

					if(!downloading)
						return -1;
					else {
						// On success, the current grid view is flagged to draw from scratch.
						Base.GrigliaUtils.grigliaViewAttuale.primoDisegno = true;
					}



				} catch (System.Exception)
				{
					return -1;
				}
				return 0;
			}

			/// <summary>
			/// On 0, the path goes to WebSearchComplete; otherwise any partial file is deleted. The
			/// popup is dismissed in every case.
			/// </summary>
			protected override void OnPostExecute (int result)
			{
				if(result == 0)
					parent.WebSearchComplete(_file.Path);
				else
				{
					if(_file != null)
					{
						if(System.IO.File.Exists(_file.Path))
							System.IO.File.Delete(_file.Path);
						Toast.MakeText ((Context)parent, Resource.String.tMsgDownloadInterrupted, ToastLength.Short).Show ();
					}else{
						Toast.MakeText ((Context)parent, Resource.String.tDownloadFail, ToastLength.Short).Show ();
					}
				}
				popup.Dismiss ();
			}
		}

		/// <summary>
		/// Case-insensitive exact match on four extensions: "a.JPG" is true, while "a.jpgx" and "a"
		/// are false.
		/// </summary>
		public static bool IsImage(string path){
			string ext = System.IO.Path.GetExtension(path);

			if (!string.IsNullOrEmpty (ext) && ext != ".") {
				if (ext.ToLower () == ".jpg" ||
				    ext.ToLower () == ".gif" ||
				    ext.ToLower () == ".png" ||
				    ext.ToLower () == ".jpeg") {
					return true;
				}
			}
			return false;
		}
	}
}
