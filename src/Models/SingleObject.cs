/*
 * Lazily creates one shared SingleObject and exposes two form references on it, so one instance of
 * each form can be reached from anywhere.
 */
namespace CbManager7.Models
{
    /// <summary>
    /// 单例模式（多线程安全延时加载唯一对象模式）
    /// </summary>
    public class SingleObject
    {
        private static readonly object locker = new object();
        private static SingleObject _single = null;
        private SingleObject()
        {
        }
        public static SingleObject GetSingle()
        {
            // The outer check skips the lock once the instance exists. The inner check stops two
            // threads that both saw null from creating two instances.
            if (_single == null)
            {
                lock (locker)
                {
                    if (_single == null) _single = new SingleObject();
                }
            }
            return _single;
        }
        public frmCheckSeriesname_Specialno frmCheckSeriesname_Specialno { get; set; }
        public frmRemoteIp frmRemoteIp { get; set; }
    }
}
