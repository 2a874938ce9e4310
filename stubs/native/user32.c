/*
 * Stand-in for the target OS's cursor calls in user32.dll (WaitCursor.cs): keeps the current
 * cursor handle and the show count. A system cursor's handle is its resource id (IDC_ARROW 32512
 * is current at start); LoadCursor from a module gives NULL, as no resources are here.
 */
#include <stdint.h>

static void *current = (void *)(intptr_t)32512;
static int shown;

void *GetCursor(void) { return current; }

void *LoadCursor(void *instance, int name) { return instance ? 0 : (void *)(intptr_t)name; }

void *SetCursor(void *cursor)
{
    void *old = current;
    current = cursor;
    return old;
}

int ShowCursor(int show) { return show ? ++shown : --shown; }
