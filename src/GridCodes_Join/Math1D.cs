/*
 * Static helpers for one-dimensional arrays: filling, searching, dropping delete values and
 * repeated times, and averaging values per calendar day.
 */
using System;
using System.Collections.Generic;

namespace EvnoMex
{
    public class Math1D
    {
        // n copies of v
        public static float[] Uniform(int n, float v)
        {
            float[] Out = new float[n];
            for (int i = 0; i < n; i++) Out[i] = v;
            return Out;
        }
        // First index of v in a, -1 when absent
        public static int FindFirstIndex(int[] a, int v)
        {
            return Array.IndexOf(a, v);
        }
        // Drop delete values and repeated times; returns the kept count
        public static int DeleteRepeated(float[] X, DateTime[] T, float noData, out float[] X1, out DateTime[] T1)
        {
            List<float> x = new List<float>();
            List<DateTime> t = new List<DateTime>();
            for (int i = 0; i < X.Length; i++)
            {
                // Delete values are dropped before the repeat check. For X = {1, D, 2, 3} at times
                // {t0, t1, t1, t2}, the pairs kept are 1 at t0, 2 at t1 and 3 at t2, and the count
                // is 3.
                if (X[i] == noData) continue;
                if (t.Count > 0 && T[i] == t[t.Count - 1]) continue;
                x.Add(X[i]);
                t.Add(T[i]);
            }
            X1 = x.ToArray();
            T1 = t.ToArray();
            return X1.Length;
        }
        // Daily means of values[item, time] (T ascending); returns the number of days
        public static int DailyAverage(float[,] values, DateTime[] T, float noData, out float[,] values1, out DateTime[] T1)
        {
            int nI = values.GetLength(0);
            int nT = T.Length;
            // Days present in T
            List<DateTime> days = new List<DateTime>();
            for (int i = 0; i < nT; i++)
                if (days.Count == 0 || T[i].Date != days[days.Count - 1]) days.Add(T[i].Date);
            int Out = days.Count;
            T1 = days.ToArray();
            values1 = new float[nI, Out];
            for (int j = 0; j < nI; j++)
            {
                int k = 0;
                for (int d = 0; d < Out; d++)
                {
                    double sum = 0;
                    int n = 0;
                    // k is not reset per day, so each day consumes the next run of equal dates.
                    // For example, values 2 and 4 at 6h and 18h on day one, with only D on day
                    // two, give 3 and D.
                    for (; k < nT && T[k].Date == T1[d]; k++)
                    {
                        if (values[j, k] == noData) continue;
                        sum += values[j, k];
                        n++;
                    }
                    values1[j, d] = n > 0 ? (float)(sum / n) : noData;
                }
            }
            return Out;
        }
    }
}
