namespace ServerAdmin
{
    /// <summary>
    /// 设备类型，数值即配置中的 DeviceType
    /// </summary>
    public enum DeviceType
    {
        WeiPOS = 0,
        DianEBao = 2
    }
}
