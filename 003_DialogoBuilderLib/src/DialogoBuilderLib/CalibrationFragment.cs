/*
 * Screen tab that starts eye-tracker calibration and shows its score image. OnCreateView inflates
 * the layout, keeps the radio buttons, image view and two buttons in fields, and wires three click
 * handlers. OnResume then reads state inherited from QLFragment (scoresBitmap, isCalibrated) to
 * show the last score render and to enable the update and save buttons. Starting a calibration
 * writes the chosen point count into the shared calibrationType as 0, 1 or 2 and swaps in a
 * QuickCalFragment. Updating swaps in an UpdateCalFragment, and saving writes the score bitmap as
 * a timestamped PNG.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Java.Util;
using Java.Text;
using Android.Media;
using Android.Provider;
using Android.Graphics;
using Com.Eyetechds.Quicklink;
using QLCalibrationResult = Com.Eyetechds.Quicklink.QLCalibrationResult;
using QLFiberCalibrationResult = Com.Eyetechds.Quicklink.QLFiberCalibrationResult;
using System.IO;
using Android.Views;
using Android.Widget;

namespace DialogoBuilderLib
{
    public class CalibrationFragment : QLFragment
    {
        private RadioButton radio5pt, radio9pt, radio16pt;
        private RadioGroup radioGroupCalType;
        private Button buttonUpdateCal, buttonSaveScoreRender;
        private ImageView imageView;

        public CalibrationFragment()
        {
            objectName = "Calibration";
        }

        public override void OnResume()
        {
            base.OnResume();
            // A null scoresBitmap means there is no score render yet, so the image view keeps
            // whatever the layout gave it.
            if (scoresBitmap != null)
            {
                imageView.SetImageBitmap(scoresBitmap);
                imageView.Invalidate();
            }
            // Both buttons follow isCalibrated on every resume, so coming back from a calibration
            // screen re-reads the shared flag.
            buttonUpdateCal.Enabled = isCalibrated;
            buttonUpdateCal.Invalidate();
            buttonSaveScoreRender.Enabled = isCalibrated;
            buttonSaveScoreRender.Invalidate();
        }


        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.calibration_tab, container, false);
            imageView = (ImageView)view.FindViewById(Resource.Id.imageView1);
            radioGroupCalType = (RadioGroup)view.FindViewById(Resource.Id.radioGroupCalType);
            radio5pt = (RadioButton)view.FindViewById(Resource.Id.radio5pt);
            radio9pt = (RadioButton)view.FindViewById(Resource.Id.radio9pt);
            radio16pt = (RadioButton)view.FindViewById(Resource.Id.radio16pt);
            radio5pt.Selected = true;

            Button buttonStartCal = (Button)view.FindViewById(Resource.Id.buttonStartCal);
            buttonUpdateCal = (Button)view.FindViewById(Resource.Id.buttonUpdateCal);
            buttonSaveScoreRender = (Button)view.FindViewById(Resource.Id.buttonSaveScoreRender);

            buttonStartCal.Click += delegate
            {
                // Calibration only starts when a device object exists; without qlDevice the tap
                // does nothing.
                if (qlDevice != null)
                    startQuickCal();
            };

            buttonUpdateCal.Click += delegate
            {
                startUpdateCal();
            };

            buttonSaveScoreRender.Click += delegate
            {
                // Two-digit year, month and day, then hours, minutes and seconds, so saved names
                // sort by time and differ from one second to the next.
                SimpleDateFormat sdf = new SimpleDateFormat("yyMMdd_HHmmss");
                string timeStamp = sdf.Format(new Date());
                savePicture(QLFragment.scoresBitmap, "CalScore_" + timeStamp + ".png");
            };

            return view;
        }

        private void savePicture(Bitmap bm, string imgName)
        {
            Stream outStream = null;
            // The PNG goes into the shared public Pictures folder under the given name.
            Java.IO.File file = new Java.IO.File(Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryPictures), imgName);
            try
            {
                outStream = new FileStream(file.Path, FileMode.OpenOrCreate);
                bm.Compress(Bitmap.CompressFormat.Png, 85, outStream);
                outStream.Flush();
                outStream.Close();
                // A media-scan broadcast for the new file lets gallery apps list it without
                // waiting for a later scan.
                Intent mediaScannerIntent = new Intent(Intent.ActionMediaScannerScanFile);
                Android.Net.Uri fileContentUri = Android.Net.Uri.FromFile(file);
                mediaScannerIntent.SetData(fileContentUri);
                Activity.SendBroadcast(mediaScannerIntent);
            }
            catch (Exception)
            {
            }
        }

        private void startQuickCal()
        {
            // Any id other than the 5- and 9-point buttons, including -1 when nothing is checked,
            // selects type 2, the 16-point option.
            int id = radioGroupCalType.CheckedRadioButtonId;
            if (radio5pt.Id == id)
            {
                calibrationType.Set(0);
            }
            else if (radio9pt.Id == id)
            {
                calibrationType.Set(1);
            }
            else
            {
                calibrationType.Set(2);
            }

            Fragment quickCal = new QuickCalFragment();
            FragmentTransaction transaction = FragmentManager.BeginTransaction();
            // The calibration screen replaces this one in fragment_container and is put on the
            // back stack, so Back returns to this tab and OnResume runs again.
            transaction.Replace(Resource.Id.fragment_container, quickCal);
            transaction.AddToBackStack(null);
            transaction.Commit();
        }

        private void startUpdateCal()
        {
            Fragment updateCal = new UpdateCalFragment();
            FragmentTransaction transaction = FragmentManager.BeginTransaction();
            transaction.Replace(Resource.Id.fragment_container, updateCal);
            transaction.AddToBackStack(null);
            transaction.Commit();
        }

    }
}
