/*
 * Countdown latch: the constructor sets the counter to total, and each SetOne decrements it
 * atomically. The call that brings the counter to zero signals a ManualResetEvent, which releases
 * every thread blocked in WaitAll.
 */
using System;
using System.Threading;

namespace CbManager7.Models
{
    /// <summary>
    /// 多线程同步，countdownevent在.NET 4中才有，这个玩意兼容性好
    /// </summary>
    public class MutipleThreadResetEvent:IDisposable
    {
        private readonly ManualResetEvent done;
        private readonly int total;
        private long current;
        public MutipleThreadResetEvent(int total)
        {
            this.total = total;
            this.current = total;
            done = new ManualResetEvent(false);
        }
        public void SetOne()
        {
            // With total 3, only the third call sees 0 and sets the event, which then stays set.
            // If total is 0 the counter skips zero, so WaitAll blocks.
            if (Interlocked.Decrement(ref current) == 0)
            {
                done.Set();
            }
        }
        public void WaitAll()
        {
            done.WaitOne();
        }
        public void Dispose()
        {
            ((IDisposable)done).Dispose();
        }
    }
}
