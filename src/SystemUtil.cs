/*
 * Reports the current local time in whole milliseconds by dividing DateTime ticks by 10,000.
 */
using System;

namespace Startron
{
    class SystemUtil
    {
        public static long GetMillis()
        {
            return DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
        }
    }
}
