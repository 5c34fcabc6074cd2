namespace CbManager7.Define
{
    /// <summary>
    /// Describes one server address entry; available tells whether it can be used when set up as a
    /// long-lived connection.
    /// </summary>
    public class NetUrl
    {
        /// <summary>
        /// 用来存储IP地址是哪个类型的
        /// </summary>
        public string type { get; set; }
        /// <summary>
        /// 基础请求URL
        /// </summary>
        public string url { get; set; }
        /// <summary>
        /// 比如http://192.168.1.1
        /// </summary>
        public string baseUrl { get; set; }
        /// <summary>
        /// 设置为长链接时是否可用
        /// </summary>
        public bool available { get; set; }
    }
}
