using System;
using System.Threading;

namespace SEO.Spider
{
    /// <summary>
    /// 多线程重置事件
    /// </summary>
    public class MutipleThreadResetEvent : IDisposable 
    {
        private readonly ManualResetEvent done;
        private readonly int total;
        private long current;

        /// <summary>
        /// 多线程重置事件
        /// </summary>
        /// <param name="total"></param>
        public MutipleThreadResetEvent(int total)
        {
            this.total = total;
            current = total;
            done = new ManualResetEvent(false);
        }

        /// <summary>
        /// 设置一个
        /// </summary>
        public void SetOne()
        {
            if (Interlocked.Decrement(ref current) == 0)
            {
                done.Set();
            }
        }


        /// <summary>
        /// 等待全部完成
        /// </summary>
        public void WaitAll()
        {
            done.WaitOne();
        }


        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {
            done.Dispose();
        }
    }
}
