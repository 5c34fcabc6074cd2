/*
 * Result of an operation: an id value and a returned message. It is marked Serializable; the
 * message-only constructor leaves id at 0.
 */
using System;

namespace CbManager7.Models
{
    [Serializable]
    public class ExecuteResult
    {
        /// <summary>
        /// 影响条目数量
        /// </summary>
        public int id { get; set; }
        /// <summary>
        /// 返回的消息
        /// </summary>
        public string message { get; set; }

        public ExecuteResult() { }
        public ExecuteResult(string message)
        {
            this.message = message;
        }
        public ExecuteResult(int id, string message)
        {
            this.id = id;
            this.message = message;
        }
    }
}
