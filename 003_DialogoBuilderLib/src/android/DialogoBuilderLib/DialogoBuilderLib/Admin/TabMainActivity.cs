/*
 * Hosts the admin screens as five action-bar tabs. Each tab maps by its position to a fragment
 * that is created once and swapped into fragment_container. The field act tracks which fragment is
 * shown, so the tab callbacks know what to remove and what to put in place. Pausing and resuming
 * the activity stops and starts the shared QLFragment.qlDevice, so the device only fetches data
 * while this screen is in the foreground.
 */
using Android.App;
using Android.Views;
using Android.OS;
using Base;
using System;

namespace DialogoBuilderLib
{
    [Activity(Label = "DialogAndroid", Theme = "@android:style/Theme.Holo.Light", ScreenOrientation = Android.Content.PM.ScreenOrientation.SensorLandscape)]
    public class TabMainActivity : Activity, ActionBar.ITabListener
    {
        /// <summary>
        /// All five fragments are created together with the activity and reused on every tab switch
        /// instead of being rebuilt.
        /// </summary>
        private Fragment liveViewFragment = new LiveViewFragment();
        private Fragment calibrationFragment = new CalibrationFragment();
        private Fragment settingsFragment = new SettingsFragment();
        private Fragment unitTestFragment = new UnitTestFragment();
        private Fragment eyeControlFragment = new EyeControlFragment();

        private ActionBar.Tab liveViewTab;
        private ActionBar.Tab calibrationTab;
        private ActionBar.Tab settingsTab;
        private ActionBar.Tab unitTestTab;
        private ActionBar.Tab eyeControlTab;
        /// <summary>
        /// The fragment currently shown in the container; the tab callbacks read it and reassign
        /// it.
        /// </summary>
        private Fragment act;
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            RequestWindowFeature(WindowFeatures.ActionBar);
            SetContentView(Resource.Layout.activity_tab_main);
            ActionBar _actionBar = this.ActionBar;
            _actionBar.SetTitle(Resource.String.str_fragmentTitle);
            DActivityManager.addActivity(this);

            _actionBar.NavigationMode = ActionBarNavigationMode.Tabs;

            liveViewTab = _actionBar.NewTab().SetText("Live");

            calibrationTab = _actionBar.NewTab().SetText("Calibrazione");

            settingsTab = _actionBar.NewTab().SetText("Impostazioni");

            unitTestTab = _actionBar.NewTab().SetText("Test del dispostivo");

            eyeControlTab = _actionBar.NewTab().SetText("Controllo Oculare");
            

            liveViewTab.SetTabListener(this);
            calibrationTab.SetTabListener(this);
            settingsTab.SetTabListener(this);
            unitTestTab.SetTabListener(this);
            eyeControlTab.SetTabListener(this);

            // The tabs are added in this order, so positions 0 to 4 match the switch in
            // OnTabSelected; reordering these calls changes which fragment each tab shows.
            _actionBar.AddTab(liveViewTab);
            _actionBar.AddTab(calibrationTab);
            _actionBar.AddTab(settingsTab);
            _actionBar.AddTab(unitTestTab);
            _actionBar.AddTab(eyeControlTab);

            act = liveViewFragment;
        }

        public void OnTabSelected(ActionBar.Tab tab, FragmentTransaction ft)
        {
            if(act == liveViewFragment)
            {
                // When the live view is the fragment being left, its OnPause is called directly
                // before the switch.
                liveViewFragment.OnPause();
            }
            // A position outside 0 to 4 leaves act unchanged, so the previously tracked fragment
            // is placed in the container again.
            switch (tab.Position)
            {
                case 0:
                    act = liveViewFragment;
                    break;
                case 1:
                    act = calibrationFragment;
                    break;
                case 2:
                    act = settingsFragment;
                    break;
                case 3:
                    act = unitTestFragment;
                    break;
                case 4:
                    act = eyeControlFragment;
                    break;
            }
            if (act != null)
            {
                ft.Replace(Resource.Id.fragment_container, act);
            }
        }

        public void OnTabUnselected(ActionBar.Tab tab, FragmentTransaction ft)
        {
            // Removes whatever fragment act currently names; when act is null nothing is removed.
            if (act != null)
                ft.Remove(act);
        }

        public void OnTabReselected(ActionBar.Tab tab, FragmentTransaction ft)
        {
        }

        /// <summary>
        /// Stopping here keeps the shared device from fetching data while the activity is off
        /// screen; nothing happens when no device exists.
        /// </summary>
        protected override void OnPause()
        {
            base.OnPause();
            //stop QLDevice fetching data.
            if (QLFragment.qlDevice != null)
                QLFragment.qlDevice.Stop();
        }

        /// <summary>
        /// Restarts the fetching that OnPause stopped, again only when a device exists.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();
            //start QLDevice fetching data.
            if (QLFragment.qlDevice != null)
                QLFragment.qlDevice.Start();
        }
    }
}
