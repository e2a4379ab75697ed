using System;

namespace sollavex
{
    /// <summary>
    /// One inrush sample: the time it was taken and the current in amps.
    /// </summary>
    public class InrushSample
    {
        public InrushSample(DateTime time, float val)
        {
            Time = time;
            Val = val;
        }

        public DateTime Time { get; set; }

        public float Val { get; set; }
    }
}
