/*
 * Holds a dongle id and serial number as two settable strings.
 */
namespace ServerAdmin.Model
{
    public class PosLockInfo
    {
        public string dongleId { get; set; }
        public string serialNo { get; set; }
    }
}
