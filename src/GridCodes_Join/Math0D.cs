using System;

namespace EvnoMex
{
    public class Math0D
    {
        // Linear interpolation in time between (t1,v1) and (t2,v2)
        public static double Interpolate(DateTime t, DateTime t1, float v1, DateTime t2, float v2)
        {
            // w is 0 at t1 and 1 at t2 and is not clamped. Halfway, with v1 = 2 and v2 = 4, the
            // result is 3.
            double w = (t - t1).TotalSeconds / (t2 - t1).TotalSeconds;
            double Out = v1 + w * (v2 - v1);
            return Out;
        }
    }
}
