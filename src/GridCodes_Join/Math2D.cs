using System;

namespace EvnoMex
{
    public class Math2D
    {
        // Copy of v[nY, nX] with oldValue replaced by newValue
        public static float[,] Replace(float[,] v, int nY, int nX, float oldValue, float newValue)
        {
            float[,] Out = new float[nY, nX];
            for (int i = 0; i < nY; i++)
                for (int j = 0; j < nX; j++)
                    Out[i, j] = v[i, j] == oldValue ? newValue : v[i, j];
            return Out;
        }
        // Nearest integer of each value (via double, so (float)Int32.MinValue stays Int32.MinValue)
        public static int[,] ToInt(float[,] v, int nY, int nX)
        {
            int[,] Out = new int[nY, nX];
            for (int i = 0; i < nY; i++)
                for (int j = 0; j < nX; j++)
                    Out[i, j] = (int)Math.Round((double)v[i, j]);
            return Out;
        }
    }
}
