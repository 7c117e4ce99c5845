namespace SyveVo
{
    /// <summary>
    /// The part of the ipinfo.io JSON reply the program keeps: the public IP address.
    /// </summary>
    public class IPInfo
    {
        public string ip { get; set; }
    }
}
