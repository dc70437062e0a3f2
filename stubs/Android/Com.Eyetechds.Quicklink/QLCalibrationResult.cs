// Stand-in for Com.Eyetechds.Quicklink.QLCalibrationResult (EyeTech QuickLink SDK binding): the outcome of a calibration target.
namespace Com.Eyetechds.Quicklink
{
    public class QLCalibrationResult : Java.Lang.Object
    {
    }
}
