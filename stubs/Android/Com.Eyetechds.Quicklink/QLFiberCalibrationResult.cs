// Stand-in for Com.Eyetechds.Quicklink.QLFiberCalibrationResult (EyeTech QuickLink SDK binding): the outcome of a fiber calibration.
namespace Com.Eyetechds.Quicklink
{
    public class QLFiberCalibrationResult : Java.Lang.Object
    {
    }
}
