/*
 * Stand-in for the instrument's DSP library dsp.dll (Segments.cs, LocalNativeMethods): fills
 * data[0..points-1] with points spaced linearly or logarithmically from start to stop.
 */
#include <math.h>

void vfpd_ExpandLinear(double *data, int points, double start, double stop)
{
    for (int i = 0; i < points; i++)
        data[i] = points == 1 ? start : start + i * (stop - start) / (points - 1);
    if (points > 1)
        data[points - 1] = stop;
}

void vfpd_ExpandLog(double *data, int points, double start, double stop)
{
    for (int i = 0; i < points; i++)
        data[i] = points == 1 ? start : start * pow(10, i * (log10(stop) - log10(start)) / (points - 1));
    if (points > 1)
        data[points - 1] = stop;
}
