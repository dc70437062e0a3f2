// Stand-in for Com.Eyetechds.Quicklink.QLError (EyeTech QuickLink SDK binding): the result of a device call.
namespace Com.Eyetechds.Quicklink
{
    public enum QLError
    {
        QL_ERROR_OK = 0,
        QL_ERROR_INVALID_DEVICE_ID = 1,
        QL_ERROR_INTERNAL_ERROR = 10
    }
}
