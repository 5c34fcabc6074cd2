using System.Net;

namespace CbManager7.Net
{
    /// <summary>
    /// Only a container for nested types; NetInvoke keeps one HTTP call's method, url, parameters,
    /// status and reply together so the call can be logged or shown as a whole.
    /// </summary>
    public class Entity
    {
        /// <summary>
        /// Http网络请求
        /// </summary>
        public class NetInvoke
        {
            /// <summary>
            /// 方法名称
            /// </summary>
            public string method { get; set; }
            /// <summary>
            /// 请求状态
            /// </summary>
            public HttpStatusCode requeststatus { get; set; }
            /// <summary>
            /// 请求地址
            /// </summary>
            public string requesturl { get; set; }
            /// <summary>
            /// 请求参数
            /// </summary>
            public string requestparams { get; set; }
            /// <summary>
            /// 请求反馈结果
            /// </summary>
            public string responseresult { get; set; }
            /// <summary>
            /// 错误消息提示，仅用于未能成功请求时显示
            /// </summary>
            public string errormsg { get; set; }
        }
    }
}
