/*
 * Stand-in for Windows CE's CEDDK.dll (Portability's Wait): CalibrateStallCounter measures what one
 * reading of the host's monotonic clock costs, and StallExecution spins on that clock for the
 * microseconds asked, less that cost.
 */
#include <stdint.h>
#include <time.h>

static int64_t overhead_ns;

static int64_t now_ns(void)
{
    struct timespec t;
    clock_gettime(CLOCK_MONOTONIC, &t);
    return (int64_t)t.tv_sec * 1000000000 + t.tv_nsec;
}

void CalibrateStallCounter(void)
{
    enum { READS = 1000 };
    int64_t start = now_ns();
    for (int i = 0; i < READS; i++)
        now_ns();
    overhead_ns = (now_ns() - start) / READS;
}

void StallExecution(uint32_t usecs)
{
    int64_t end = now_ns() + (int64_t)usecs * 1000 - overhead_ns;
    while (now_ns() < end)
        ;
}
