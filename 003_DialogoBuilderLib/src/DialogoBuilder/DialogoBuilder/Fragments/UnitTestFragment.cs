/*
 * Provides an on-device self-test screen with a scrolling log, a progress bar and three buttons:
 * start test, try reconnect, and cleanup with re-enumeration. The start button runs TestAsyncTask,
 * which works on a background thread and sends each result line through PublishProgress to the UI
 * thread. There it is rendered as HTML, and the progress bar moves forward. The test prints device
 * and library info, blinks the two indicators and then round-trips a fixed list of device
 * settings. Each settings test replaces the fragment's three QLSettings fields and uses them as an
 * original snapshot, values to write and values read back. On success it writes the snapshot back.
 */
using System;
using System.Threading;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Widget;
using Android.Views;
using Android.Views.InputMethods;
using Android.Graphics;
using Android.Runtime;
using Com.Eyetechds.Quicklink;
using Java.Text;
using Java.Util;
//using Android.Telephony;
using Android.Annotation;
using Android.Text;
using Android.Text.Method;

namespace DialogoBuilderLib
{
	/// <summary>
	/// Holds the views for the test screen and the settings objects that the nested task fills in
	/// while it runs.
	/// </summary>
	public class UnitTestFragment : QLFragment
	{
		// Methods ---------------------------------------------

		public UnitTestFragment() : base()
		{
			objectName = "UnitTest";
		}


		public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
		{
			// Inflate the layout for this fragment
			View view = inflater.Inflate(Resource.Layout.unit_test_tab, container, false);

			// Focusable is turned off so the log cannot take focus. OnPreExecute later gives it a
			// ScrollingMovementMethod so that it can still be scrolled.
			m_unitTestTextView = (TextView)view.FindViewById(Resource.Id.UnitTestTextView);
			m_unitTestTextView.Enabled = true;
			m_unitTestTextView.Focusable = false;

			unitTestProgressBar = (ProgressBar)view.FindViewById(Resource.Id.UnitTestProgress);

			// Start Unit Test button
			startUnitTestBtn = (Button)view.FindViewById(Resource.Id.StartUnitTestBtn);
			// Each click creates a new task, because an Android AsyncTask can be executed only
			// once.
			startUnitTestBtn.Click += (a, b) =>
			{
				testTask = new TestAsyncTask(this);
				// The single int is passed on to RunInBackground, which ignores it.
				testTask.Execute(new int[1]);
			};

			// Try reconnect button
			tryReconnectBtn = (Button)view.FindViewById(Resource.Id.TryReconnectBtn);
			tryReconnectBtn.Click += (a, b) =>
			{
				// Does nothing if no device has been set up yet.
				if (qlDevice != null)
					// Last command we did not succeed
					// Try to reconnect to device
					qlDevice.TryReconnect();
			};

			// Cleanup button
			cleanupBtn = (Button)view.FindViewById(Resource.Id.cleanupBtn);
			cleanupBtn.Click += (a, b) =>
			{
				// Cleanup runs first, then devices are enumerated again, with replies going to
				// deviceMessageHandler.
				QLDevice.Cleanup();
				QLDevice.Enumerate(Activity.ApplicationContext, deviceMessageHandler, false);
			};


			// Return the view
			return view;
		}

		// Internal Classes ------------------------------------

		public class TestAsyncTask : AsyncTask<int, string, bool>
		{
			// Internal Vars -----------------------------------

			private static int NUM_STEPS = 5;
			/// <summary>
			/// Every published line advances the bar by 100/60 ≈ 1.667. Because the bar holds an
			/// int, each update is rounded: 0→2 (round 1.667), 2→4 (round 3.667), and so on.
			/// </summary>
			private static int NUM_PROGRESS_UPDATES = 60;
			private static double PROGRESS_INC = (double)100 / NUM_PROGRESS_UPDATES;
			/// <summary>
			/// The speed loop runs i = 0 through 10 inclusive, which is 11 import/export rounds.
			/// </summary>
			private static int NUM_SETTING_LOOPS = 10;

			/// <summary>
			/// The parent fragment. The UI-thread callbacks write to its views, and the tests store
			/// their QLSettings objects in its fields.
			/// </summary>
			private UnitTestFragment par;

			// Methods ---------------------------------------------

			public TestAsyncTask(UnitTestFragment parent) : base()
			{
				par = parent;
			}

			/// <summary>
			/// Runs on the worker thread, and its result goes to OnPostExecute.
			/// </summary>
			protected override bool RunInBackground(params int[] urls)
			{
				return StartUnitTest();
			}

			/// <summary>
			/// Runs on the UI thread before the background work starts. It clears the log to a
			/// header line and resets the bar to 0.
			/// </summary>
			protected override void OnPreExecute()
			{
				QLInt ret = new QLInt(0);

				par.m_unitTestTextView.Text = "*STARTING UNIT TEST*\n";
				par.m_unitTestTextView.Invalidate();
				par.m_unitTestTextView.MovementMethod = new ScrollingMovementMethod();
				par.unitTestProgressBar.Progress = 0;
			}

			/// <summary>
			/// Runs on the UI thread once for each PublishProgress call. Only the first string is
			/// used, and it is parsed as HTML so that font colors show.
			/// </summary>
			protected override void OnProgressUpdate(params string[] progress)
			{
				par.m_unitTestTextView.Append(Html.FromHtml(progress[0]));
				par.m_unitTestTextView.Append("\n");

				// The top of the line after the last one marks the bottom of the text, and
				// subtracting the view height gives the overflow. For example, 900 px of text in a
				// 600 px view scrolls by 300 so the newest line is visible.
				int scrollAmount = (par.m_unitTestTextView.Layout.GetLineTop(par.m_unitTestTextView.LineCount) - par.m_unitTestTextView.Height);

				if (scrollAmount > 0)
					par.m_unitTestTextView.ScrollTo(0, scrollAmount);

				par.m_unitTestTextView.Invalidate();

				int progressValue = par.unitTestProgressBar.Progress;
				// With the 2-per-update rounding, the bar reaches 98 after 49 lines.
				progressValue = (int)Math.Round(progressValue + PROGRESS_INC);
				// The bar stays capped at 98 until OnPostExecute sets it to 100. A full bar
				// therefore means the run has ended, not just that many lines were logged.
				if (progressValue > 98)
					progressValue = 98;
				else if (progressValue < 0)
					progressValue = 0;

				par.unitTestProgressBar.Progress = progressValue;
			}

			/// <summary>
			/// Receives StartUnitTest's result, appends a colored PASSED or FAILED banner, and
			/// scrolls it into view.
			/// </summary>
			protected override void OnPostExecute(bool result)
			{
				if (result == true)
				{
					par.m_unitTestTextView.Append("\n");
					par.m_unitTestTextView.Append(Html.FromHtml("<font color='#32CD32'>****----PASSED----****</font>"));
					par.m_unitTestTextView.Append("\n");
				}
				else
				{
					par.m_unitTestTextView.Append("\n");
					par.m_unitTestTextView.Append(Html.FromHtml("<font color='#EE1420'>!!!!----FAILED----!!!!</font>"));
					par.m_unitTestTextView.Append("\n");
				}

				int scrollAmount = (par.m_unitTestTextView.Layout.GetLineTop(par.m_unitTestTextView.LineCount) - par.m_unitTestTextView.Height);
				if (scrollAmount > 0)
					par.m_unitTestTextView.ScrollTo(0, scrollAmount);

				// Marks completion whatever the result was.
				par.unitTestProgressBar.Progress = 100;
			}

			/// <summary>
			/// Stops at once with false if the device is not started. Otherwise it reports info,
			/// then runs both test groups.
			/// </summary>
			protected bool StartUnitTest()
			{
				// Make sure device is started
				if (isStarted == false)
				{
					// Nothing else is queried in this case, so OnPostExecute shows FAILED.
					PublishProgress(new string[] { "DEVICE NOT STARTED" });
					return false;
				}

				// ---------------------------------------------
				// Device Info
				// ---------------------------------------------

				QLDeviceInfo DeviceInfo = qlDevice.Info;
				PublishProgress(new string[] { DeviceInfo.ModelName });
				PublishProgress(new string[] { "SN#: " + DeviceInfo.SerialNumber + " [" + DeviceInfo.SensorWidth + " x " + DeviceInfo.SensorHeight + "]" });

				// ---------------------------------------------
				// QuickLink Version
				// ---------------------------------------------

				string QlVersion = QLApi.Version;
				PublishProgress(new string[] { "QuickLink2 Version: " + QlVersion });
				QLDeviceStatus status = qlDevice.Status;
				PublishProgress(new string[] { "status = " + status });

				// ---------------------------------------------
				// Unit Test
				// ---------------------------------------------

				bool retVal = true;

				// The indicator and settings groups both run even if the first one fails. retVal
				// records whether either group failed.
				if (!TestIndicators())
				{
					PublishProgress(new string[] { "<font color='#EE1420'>Failed TestIndicators()</font>" });
					retVal = false;
				}
				else
					PublishProgress(new string[] { "<font color='#32CD32'>Indicator Test Passed</font>" });
				// Sends a line break as a separator between groups.
				PublishProgress(new string[] { "\n" });

				if (!TestSettings())
				{
					PublishProgress(new string[] { "<font color='#EE1420'>Failed TestSettings()</font>" });
					retVal = false;
				}
				else
					PublishProgress(new string[] { "<font color='#32CD32'>Settings Test Passed</font>" });
				PublishProgress(new string[] { "\n" });


				return retVal;
			}

			/// <summary>
			/// Writes the original value plus 1, then reads it back 11 times in a row. Each round
			/// restores the original, so every round starts from the same device state.
			/// </summary>
			private bool TestSettingsSpeed(string setting)
			{
				QLDouble value = new QLDouble();
				PublishProgress(new string[] { "Testing " + setting + " for speed tolerance." });

				par.initialSettings = new QLSettings();
				par.importedSettings = new QLSettings();
				par.exportedSettings = new QLSettings();

				bool ret;
				ret = par.initialSettings.Add(setting);
				ret = ret && par.importedSettings.Add(setting);
				ret = ret && par.exportedSettings.Add(setting);

				// This is the snapshot that each loop round restores.
				ret = ret && qlDevice.ExportSettings(par.initialSettings);
				par.initialSettings.GetValue(setting, value);
				double initialValue = value.Get();
				double testValue = initialValue + 1;
				par.importedSettings.SetValue(setting, testValue);

				for (var i = 0; i <= NUM_SETTING_LOOPS; i++)
				{
					ret = qlDevice.ImportSettings(par.importedSettings);
					if (ret == false)
					{
						var tmp = qlDevice.LastError;
						PublishProgress(new string[] { "<font color='#EE1420'>" + setting + " importSettings FAILED [" + i + "] - " + tmp.ToString() + "</font>" });
						return false;
					}

					ret = qlDevice.ExportSettings(par.exportedSettings);
					if (ret == false)
					{
						var tmp = qlDevice.LastError;
						PublishProgress(new string[] { "<font color='#EE1420'>" + setting + " exportSettings FAILED [" + i + "] - " + tmp.ToString() + "</font>" });
						return false;
					}

					ret = par.exportedSettings.GetValue(setting, value);
					if (ret == false)
					{
						var tmp = qlDevice.LastError;
						PublishProgress(new string[] { "<font color='#EE1420'>" + setting + " getValue FAILED [" + i + "] - " + tmp.ToString() + "</font>" });
						return false;
					}

					// The readback has to equal the written value exactly.
					if (value.Equals(testValue) == false)
					{
						PublishProgress(new string[] { "<font color='#EE1420'>" + setting + " was set to " + testValue + " returned " + value.ToString() + "</font>" });
						return false;
					}

					ret = ret && qlDevice.ImportSettings(par.initialSettings); // reset setting back to original setting
					if (ret == false)
					{
						PublishProgress(new string[] { "<font color='#EE1420'>" + setting + " FAILED [" + i + "] - reset</font>" });
						return false;
					}
				}
				return true;
			}

			/// <summary>
			/// Saves the current modes of indicators 0 and 1, then steps through three mode
			/// patterns with 500 ms pauses. It finishes by writing the saved modes back. Only an
			/// exception from Thread.Sleep makes it return false.
			/// </summary>
			private bool TestIndicators()
			{
				QLError ret;

				QLColor defColor = new QLColor();
				QLColor color = new QLColor(255, 0, 0, 255);
				QLIndicatorType type = new QLIndicatorType();
				QLIndicatorMode lastMode = new QLIndicatorMode();
				QLIndicatorMode retMode = new QLIndicatorMode();
				QLIndicatorMode mode = new QLIndicatorMode();

				type.Set(0);
				// lastMode and retMode receive indicator 0's and indicator 1's current modes so
				// they can be restored at the end.
				qlDevice.GetIndicator(type, lastMode, defColor);
				type.Set(1);
				qlDevice.GetIndicator(type, retMode, defColor);

				type.Set(0);
				mode.Set(1);
				// First pattern: indicator 0 uses mode 1 and indicator 1 uses mode 0. The next
				// pattern swaps them.
				qlDevice.SetIndicator(type, mode, color);
				type.Set(1);
				mode.Set(0);
				qlDevice.SetIndicator(type, mode, color);

				try
				{
					Thread.Sleep(500);
				}
				catch (Exception e)
				{
					PublishProgress(new string[] { e.ToString() });
					return false;
				}

				type.Set(0);
				mode.Set(0);
				qlDevice.SetIndicator(type, mode, color);
				type.Set(1);
				mode.Set(1);
				qlDevice.SetIndicator(type, mode, color);

				try
				{
					Thread.Sleep(500);
				}
				catch (Exception e)
				{
					PublishProgress(new string[] { e.ToString() });
					return false;
				}

				// Third pattern: indicator 0 goes back to mode 1, and indicator 1 stays in mode 1.
				type.Set(0);
				mode.Set(1);
				qlDevice.SetIndicator(type, mode, color);
				try
				{
					Thread.Sleep(500);
				}
				catch (Exception e)
				{
					PublishProgress(new string[] { e.ToString() });
					return false;
				}

				// Restore LEDs back to default
				type.Set(0);
				// Puts both indicators back in the modes read at the start.
				qlDevice.SetIndicator(type, lastMode, defColor);
				type.Set(1);
				qlDevice.SetIndicator(type, retMode, defColor);

				return true;
			}
			/// <summary>
			/// Tests a fixed list of settings in order. The chain uses &amp;&amp;, so after the
			/// first failure the remaining tests are skipped and are not logged.
			/// </summary>
			private bool TestSettings()
			{
				bool testOK = false;
				int value = 0;
				bool flag = false;
				double num = 0;
				int min = 0;
				int max = 1;

				string settingName = "DeviceBandwidthMode";
				// Arguments are range, out-of-range check, and full sweep. With min 0 and max 1,
				// the step is 1/5+1 = 1, so both 0 and 1 are written.
				testOK = TestSettingIntRange(settingName, min, max, true, true);

				// ------------------------

				settingName = "DeviceBandwidthPercentFull";
				min = 1;
				max = 100;
				// Sweeps the full range but skips the out-of-range writes. The step is 99/5+1 =
				// 20, so the values tested are 1, 21, 41, 61 and 81.
				testOK = testOK && TestSettingIntRange(settingName, min, max, false, true);

				// ------------------------

				settingName = "DeviceBandwidthPercentTracking";
				min = 1;
				max = 100;
				testOK = testOK && TestSettingIntRange(settingName, min, max, false, true);

				// ------------------------

				settingName = "DeviceBinning";
				min = 1;
				max = 2;
				testOK = testOK && TestSettingIntRange(settingName, min, max, true, true);

				// ------------------------

				settingName = "DeviceCalibrateEnabled";
				flag = true;
				// With testRange on, the value is written as true and then as false.
				testOK = testOK && TestSettingBool(settingName, flag, true);

				// ------------------------

				settingName = "DeviceDistance";
				min = 0;
				max = 300;
				// The step is 300/5+1 = 61, giving 0, 61, 122, 183 and 244. The maximum of 300
				// itself is never written.
				testOK = testOK && TestSettingIntRange(settingName, min, max, true, true);

				// ------------------------

				min = 1;
				max = 5;
				settingName = "DeviceDownsampleScaleFactor";
				testOK = testOK && TestSettingIntRange(settingName, min, max, true, true);

				// ------------------------

				settingName = "DeviceExposure";
				min = 1;
				max = 50;
				testOK = testOK && TestSettingIntRange(settingName, min, max, true, true);

				// ------------------------

				settingName = "DeviceFlipX";
				flag = true;
				testOK = testOK && TestSettingBool(settingName, flag, true);

				// ------------------------

				settingName = "DeviceFlipY";
				flag = true;
				testOK = testOK && TestSettingBool(settingName, flag, true);

				// ------------------------

				settingName = "DeviceGainMode";
				min = 0;
				max = 1;
				testOK = testOK && TestSettingIntRange(settingName, min, max, true, true);

				// ------------------------

				settingName = "DeviceGainValue";
				min = 0;
				max = 100;
				testOK = testOK && TestSettingIntRange(settingName, min, max, true, true);

				// ------------------------

				settingName = "DeviceGazePointFilterMode";
				min = 0;
				max = 5;
				testOK = testOK && TestSettingIntRange(settingName, min, max, true, true);

				// ------------------------

				settingName = "DeviceGazePointFilterValue";
				min = 0;
				max = 100;
				testOK = testOK && TestSettingIntRange(settingName, min, max, true, true);

				// ------------------------

				settingName = "DeviceImageProcessingEnabled";
				flag = true;
				testOK = testOK && TestSettingBool(settingName, flag, true);

				// ------------------------

				settingName = "DeviceImageProcessingEyesToUse";
				min = 0;
				max = 3;
				testOK = testOK && TestSettingIntRange(settingName, min, max, true, true);

				// ------------------------

				settingName = "DeviceImageProcessingEyeRadiusLeft";
				min = 0;
				max = 10;
				testOK = testOK && TestSettingIntRange(settingName, min, max, true, true);

				// ------------------------

				settingName = "DeviceImageProcessingEyeRadiusRight";
				min = 0;
				max = 10;
				testOK = testOK && TestSettingIntRange(settingName, min, max, true, true);

				// ------------------------

				settingName = "DeviceInterpolateEnabled";
				flag = true;
				testOK = testOK && TestSettingBool(settingName, flag, true);

				// ------------------------

				settingName = "DeviceIRLightMode";
				min = 0;
				max = 1;
				testOK = testOK && TestSettingIntRange(settingName, min, max, true, true);

				// ------------------------

				settingName = "DeviceLensFocalLength";
				min = 1;
				max = 5;
				// Out-of-range checks are off here, and the full sweep 1..5 with step 1 writes
				// every value.
				testOK = testOK && TestSettingIntRange(settingName, min, max, false, true);

				// ------------------------

				settingName = "DeviceImageProcessingAlgorithm";
				min = 0;
				max = 4;
				testOK = testOK && TestSettingIntRange(settingName, min, max, true, true);

				return testOK;
			}

			/// <summary>
			/// Writes one int value and checks that it reads back the same. The return values of
			/// Add, Import and Export are not checked here. Only a mismatch fails the test.
			/// </summary>
			private bool TestSettingInt(string setting, int value)
			{
				QLError ret;
				var tmp = new QLInt(-1);

				par.initialSettings = new QLSettings();
				par.importedSettings = new QLSettings();
				par.exportedSettings = new QLSettings();

				par.initialSettings.Add(setting);
				par.importedSettings.Add(setting);
				par.exportedSettings.Add(setting);

				qlDevice.ExportSettings(par.initialSettings);
				par.importedSettings.SetValue(setting, value);
				qlDevice.ImportSettings(par.importedSettings);
				qlDevice.ExportSettings(par.exportedSettings);
				par.exportedSettings.GetValue(setting, tmp);

				if (tmp.Equals(value) == false)
				{
					PublishProgress(new string[] { "<font color='#EE1420'>" + setting + " was set to " + value + " returned " + tmp + "</font>" });
					return false;
				}

				// Restores the snapshot taken before the write.
				qlDevice.ImportSettings(par.initialSettings);
				PublishProgress(new string[] { setting + " - PASSED" });
				return true;
			}

			/// <summary>
			/// Sweeps a setting across its range. It can also write values below the minimum and
			/// above the maximum and check that the readback stays inside the range. Finally it
			/// restores the original value.
			/// </summary>
			private bool TestSettingIntRange(string setting, int minValue, int maxValue, bool testOutOfRange, bool testFullRange)
			{
				bool ret;
				// Starts at -1. If reading the snapshot throws, the value stays -1, and that is
				// what the PASSED line reports as the default.
				QLDouble value = new QLDouble(-1);

				DecimalFormat dec = new DecimalFormat("#.0");

				par.initialSettings = new QLSettings();
				par.importedSettings = new QLSettings();
				par.exportedSettings = new QLSettings();

				ret = par.initialSettings.Add(setting);
				ret = ret && par.importedSettings.Add(setting);
				ret = ret && par.exportedSettings.Add(setting);

				// A failure in any Add or in this export makes ret false. The && chain then skips
				// every later device call, so the loop fails on its first value.
				ret = ret && qlDevice.ExportSettings(par.initialSettings);

				// Save off initial config setting
				try
				{
					par.initialSettings.GetValue(setting, value);
				}
				catch (Exception)
				{
					// Device doesn't seem have the requested produce ...
				}
				double initValue = value.Get();

				if (!ret)
					PublishProgress(new string[] { "<font color='#EE1420'>" + setting + " Initialization Failed</font>" });

				// validate input
				if (maxValue < minValue)
				{
					PublishProgress(new string[] { "<font color='#EE1420'>INVALID RANGE</font>" });
					return false;
				}

				// Uses integer division. For example, 0..100 gives 100/5+1 = 21, testing 0, 21,
				// 42, 63 and 84. The +1 keeps the step at least 1 when the range is narrower than
				// 5.
				int stepSize = ((maxValue - minValue) / NUM_STEPS) + 1;
				int startVal = minValue;
				int endVal = maxValue;
				if (testFullRange == false)
				{
					stepSize = 1;
					// When only one value is tested, it is the midpoint. For example, 1..5 gives
					// 3.0, which becomes 3.
					startVal = (int)((minValue + maxValue) / 2.0);
					endVal = startVal;
				}

				// i is a float and is sent to SetValue as a float. The readback is compared with
				// it as a double.
				for (float i = startVal; i <= endVal; i += stepSize)
				{
					ret = ret && par.importedSettings.SetValue(setting, i);
					ret = ret && qlDevice.ImportSettings(par.importedSettings);
					ret = ret && qlDevice.ExportSettings(par.exportedSettings);
					ret = ret && par.exportedSettings.GetValue(setting, value);

					if (ret == false)
					{
						PublishProgress(new string[] { "<font color='#EE1420'>" + setting + " FAILED [" + i + "]</font>" });
						return false;
					}

					// The value read back must equal the value written exactly. Any clamping or
					// rounding by the device fails the test.
					if (value.Equals((double)i) == false)
					{
						PublishProgress(new string[] { "<font color='#EE1420'>" + setting + " was set to " + i + " returned " + value.ToString() + "</font>" });
						return false;
					}
				}

				if (testOutOfRange == true)
				{
					// Try setting to a value above max/below min
					System.Random random = new System.Random();
					float randTestValue;

					// Test below minimum
					randTestValue = minValue - ((int)(random.NextDouble() * ((10000 - -10000) + -10000)));
					ret = ret && par.importedSettings.SetValue(setting, randTestValue);
					ret = ret && qlDevice.ImportSettings(par.importedSettings);
					ret = ret && qlDevice.ExportSettings(par.exportedSettings);
					ret = ret && par.exportedSettings.GetValue(setting, value);

					if (ret == false)
					{
						PublishProgress(new string[] { "<font color='#EE1420'>" + setting + " FAILED [" + randTestValue + "]</font>" });
						return false;
					}

					// The device may clamp or reject the out-of-range write. Either way, the value
					// read back has to stay within [min, max].
					if (value.Get() < minValue || value.Get() > maxValue)
					{
						PublishProgress(new string[] { "<font color='#EE1420'>" + setting + " was set to " + randTestValue + " returned " + value.ToString() + "</font>" });
						return false;
					}

					// Test above maximum
					randTestValue = maxValue + ((int)(random.NextDouble() * ((10000 - -10000) + -10000)));
					ret = ret && par.importedSettings.SetValue(setting, randTestValue);
					ret = ret && qlDevice.ImportSettings(par.importedSettings);
					ret = ret && qlDevice.ExportSettings(par.exportedSettings);
					ret = ret && par.exportedSettings.GetValue(setting, value);

					if (ret == false)
					{
						PublishProgress(new string[] { "<font color='#EE1420'>" + setting + " FAILED [" + randTestValue + "]</font>" });
						return false;
					}

					if (value.Get() < minValue || value.Get() > maxValue)
					{
						PublishProgress(new string[] { "<font color='#EE1420'>" + setting + " was set to " + randTestValue + " returned " + value.ToString() + "</font>" });
						return false;
					}
				}
				else
				{
					// Settings passed with the out-of-range flag false log this notice instead.
					PublishProgress(new string[] { "<font color='#FFD700'>" + setting + " skipped out-of-bounds check, due to lack of firmware support.</font>" });
				}

				// Restores the snapshot. If this fails, the test returns false without a message.
				ret = ret && qlDevice.ImportSettings(par.initialSettings);
				if (ret == false)
					return false;

				// "#.0" always prints one decimal, so an original value of 20 shows as "20.0".
				PublishProgress(new string[] { setting + " - PASSED [" + minValue + ", " + maxValue + "] - default = " + dec.Format(initValue) });

				return true;
			}

			/// <summary>
			/// Writes the given flag and checks the readback. If testRange is set, it also writes
			/// the inverted flag and checks that. It then writes the snapshot back.
			/// </summary>
			private bool TestSettingBool(string setting, bool value, bool testRange)
			{
				bool ret;
				var tmp = new QLBoolean(false);

				par.initialSettings = new QLSettings();
				par.importedSettings = new QLSettings();
				par.exportedSettings = new QLSettings();

				ret = par.initialSettings.Add(setting);
				ret = ret && par.importedSettings.Add(setting);
				ret = ret && par.exportedSettings.Add(setting);

				// ret is reassigned here, so only this second round of Add calls counts toward it.
				ret = par.initialSettings.Add(setting);
				ret = ret && par.importedSettings.Add(setting);
				ret = ret && par.exportedSettings.Add(setting);

				ret = ret && qlDevice.ExportSettings(par.initialSettings);
				ret = ret && par.importedSettings.SetValue(setting, value);
				ret = ret && qlDevice.ImportSettings(par.importedSettings);
				ret = ret && qlDevice.ExportSettings(par.exportedSettings);


				if (ret == false)
				{
					PublishProgress(new string[] { "<font color='#EE1420'>" + setting + " FAILED INITIALIZATION</font>" });
					return false;
				}

				ret = ret && par.exportedSettings.GetValue(setting, tmp);
				if (ret == false)
					return false;

				// The readback must match the value just written.
				if (tmp.Equals(value) == false)
				{
					PublishProgress(new string[] { "<font color='#EE1420'>" + setting + " was set to " + value.ToString() + " returned " + tmp.ToString() + "</font>" });
					return false;
				}

				if (testRange == true)
				{
					// The inverted value is used from here on. It is the value written next and
					// the one shown in a failure message.
					value = !value;
					ret = ret && par.importedSettings.SetValue(setting, value);
					ret = ret && qlDevice.ImportSettings(par.importedSettings);
					ret = ret && qlDevice.ExportSettings(par.exportedSettings);
					if (ret == false)
					{
						PublishProgress(new string[] { "<font color='#EE1420'>" + setting + " FAILED INITIALIZATION</font>" });
						return false;
					}

					ret = ret && par.exportedSettings.GetValue(setting, tmp);

					if (ret == false)
						return false;

					if (tmp.Equals(value) == false)
					{
						PublishProgress(new string[] { "<font color='#EE1420'>" + setting + " was set to " + value.ToString() + " returned " + tmp.ToString() + "</font>" });
						return false;
					}
				}

				// Restores the original flag value from the snapshot.
				qlDevice.ImportSettings(par.initialSettings);

				if (ret == false)
					return false;

				PublishProgress(new string[] { setting + " - PASSED" });
				return true;
			}
		}

		// Internal Vars ------------------------------------

		private TextView m_unitTestTextView;
		private Button startUnitTestBtn;
		private Button tryReconnectBtn;
		private Button cleanupBtn;
		private ProgressBar unitTestProgressBar;

		/// <summary>
		/// The original values. Each test replaces this object before changing anything on the
		/// device.
		/// </summary>
		private QLSettings initialSettings;
		/// <summary>
		/// Holds the values a test writes to the device through ImportSettings.
		/// </summary>
		private QLSettings importedSettings;
		/// <summary>
		/// Holds the values read back from the device through ExportSettings and compared by each
		/// test.
		/// </summary>
		private QLSettings exportedSettings;
		/// <summary>
		/// Points to the task from the most recent start click.
		/// </summary>
		private TestAsyncTask testTask = null;
	}


}
