/*
 * Holds a device's id, type and name as three settable strings.
 */
namespace ServerAdmin.Model
{
    public class PosDeviceInfo
    {
        public string deviceId { get; set; }
        public string deviceType { get; set; }
        public string deviceName { get; set; }
    }
}
