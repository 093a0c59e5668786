/*
 * Produces increasing numeric ids as strings from the milliseconds since a fixed UTC epoch and a
 * 12-bit counter. The single shared instance keeps lastTimestamp and sequence under a lock, so
 * concurrent callers get distinct values.
 */
using System;

namespace EPOS.Common.Utils
{
    /// <summary>
    /// 唯一Id生成(时间戳毫秒 + 序号)，以字符串返回
    /// </summary>
    public class IdWorkerUtils
    {
        private static readonly IdWorkerUtils _instance = new IdWorkerUtils();

        public static IdWorkerUtils Instance
        {
            get { return _instance; }
        }

        private static readonly DateTime Epoch = new DateTime(2015, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        private readonly object _lock = new object();
        private long lastTimestamp = -1;
        private long sequence;

        public string NextId()
        {
            lock (_lock)
            {
                var timestamp = (long)(DateTime.UtcNow - Epoch).TotalMilliseconds;
                // When the clock has not moved past the last id, or went back, the last timestamp
                // is reused and the counter advances. After 4095 the counter wraps to 0 and
                // borrows the next millisecond, so ids keep rising.
                if (timestamp <= lastTimestamp)
                {
                    // Same millisecond (or clock stepped back): continue from the last one.
                    timestamp = lastTimestamp;
                    sequence = (sequence + 1) & 0xFFF;
                    if (sequence == 0)
                    {
                        timestamp++;
                    }
                }
                else
                {
                    sequence = 0;
                }
                lastTimestamp = timestamp;
                // The timestamp goes in the high bits and the counter in the low 12. For example,
                // timestamp 1000 with sequence 3 gives 1000 << 22 | 3 = 4194304003.
                return ((timestamp << 22) | sequence).ToString();
            }
        }
    }
}
