/*
 * Stand-in for Windows CE's coredll.dll event calls (Portability's Core and AgilentManualResetEvent):
 * CreateEvent, EventModify (set and reset), WaitForSingleObject, WaitForMultipleObjects (wait for
 * any one) and CloseHandle, built on pthreads and the monotonic clock. A handle is an index into a
 * table of this process's events; names are not shared between processes.
 */
#include <pthread.h>
#include <stdint.h>
#include <stdlib.h>
#include <time.h>

#define INFINITE 0xFFFFFFFFu
#define WAIT_TIMEOUT 0x102u
#define WAIT_FAILED 0xFFFFFFFFu
enum { EVENT_PULSE = 1, EVENT_RESET = 2, EVENT_SET = 3 };

typedef struct { int used, manual, state; } event_t;

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static pthread_cond_t changed;
static pthread_once_t once = PTHREAD_ONCE_INIT;
static event_t *events;
static size_t count;

static void init(void)
{
    pthread_condattr_t a;
    pthread_condattr_init(&a);
    pthread_condattr_setclock(&a, CLOCK_MONOTONIC);
    pthread_cond_init(&changed, &a);
}

static event_t *find(intptr_t h)
{
    return h > 0 && (size_t)h <= count && events[h - 1].used ? &events[h - 1] : NULL;
}

intptr_t CreateEvent(void *attributes, int manualReset, int initialState, const char *name)
{
    size_t i;
    pthread_once(&once, init);
    pthread_mutex_lock(&lock);
    for (i = 0; i < count && events[i].used; i++)
        ;
    if (i == count) {
        event_t *grown = realloc(events, (count + 16) * sizeof *events);
        if (!grown) {
            pthread_mutex_unlock(&lock);
            return 0;
        }
        events = grown;
        for (size_t j = count; j < count + 16; j++)
            events[j].used = 0;
        count += 16;
    }
    events[i] = (event_t){ 1, manualReset != 0, initialState != 0 };
    pthread_mutex_unlock(&lock);
    return (intptr_t)i + 1;
}

int EventModify(intptr_t h, uint32_t function)
{
    int ok;
    pthread_mutex_lock(&lock);
    event_t *e = find(h);
    ok = e && (function == EVENT_SET || function == EVENT_RESET);
    if (ok) {
        e->state = function == EVENT_SET;
        pthread_cond_broadcast(&changed);
    }
    pthread_mutex_unlock(&lock);
    return ok;
}

int CloseHandle(intptr_t h)
{
    pthread_mutex_lock(&lock);
    event_t *e = find(h);
    if (e) {
        e->used = 0;
        pthread_cond_broadcast(&changed);
    }
    pthread_mutex_unlock(&lock);
    return e != NULL;
}

uint32_t WaitForMultipleObjects(uint32_t n, const intptr_t *handles, int waitAll, uint32_t ms)
{
    struct timespec end;
    uint32_t result = WAIT_TIMEOUT;
    if (n == 0 || waitAll)
        return WAIT_FAILED;
    pthread_once(&once, init);
    clock_gettime(CLOCK_MONOTONIC, &end);
    end.tv_sec += ms / 1000;
    end.tv_nsec += (long)(ms % 1000) * 1000000;
    if (end.tv_nsec >= 1000000000) {
        end.tv_sec++;
        end.tv_nsec -= 1000000000;
    }
    pthread_mutex_lock(&lock);
    for (;;) {
        uint32_t i;
        for (i = 0; i < n; i++) {
            event_t *e = find(handles[i]);
            if (!e) {
                result = WAIT_FAILED;
                break;
            }
            if (e->state) {
                if (!e->manual)
                    e->state = 0;
                result = i;
                break;
            }
        }
        if (i < n)
            break;
        if (ms == INFINITE)
            pthread_cond_wait(&changed, &lock);
        else if (pthread_cond_timedwait(&changed, &lock, &end))
            break;
    }
    pthread_mutex_unlock(&lock);
    return result;
}

uint32_t WaitForSingleObject(intptr_t h, uint32_t ms)
{
    return WaitForMultipleObjects(1, &h, 0, ms);
}
