/*
 * Holds a start and end time with an ID defaulting to -1.
 */
using System;

namespace rental
{
    public class ScheduleDateTimeRange
    {
        public DateTime StartTime;
        public DateTime EndTime;

        public long AutoID = -1;
    }
}
