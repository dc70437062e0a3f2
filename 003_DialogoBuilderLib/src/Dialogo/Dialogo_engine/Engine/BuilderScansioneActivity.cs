/*
 * Registers an Android activity titled "Dialogo AAC" that takes all its behavior from
 * ScansioneActivity.
 */
using Android.App;
using Android.Content;
using DraveBex;

namespace DialogoBuilderLib
{
    /// <summary>
    /// SensorLandscape allows either landscape direction by sensor, but never portrait.
    /// </summary>
    [Activity(Label = "Dialogo AAC", ScreenOrientation = Android.Content.PM.ScreenOrientation.SensorLandscape)]
    public class BuilderScansioneActivity : ScansioneActivity
    {
        /// <summary>
        /// Android creates activities through this public parameterless constructor.
        /// </summary>
        public BuilderScansioneActivity()
        {

        }
    }
}
