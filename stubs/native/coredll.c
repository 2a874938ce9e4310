/*
 * Stand-in for Windows CE's coredll.dll, the calls StartupShell makes: the cursor position, font
 * loading (a font file counts as added when it can be read) and the division of memory between
 * storage and programs. COREDLL_MEMDIV names a file "<store pages> <ram pages> <page size>" that
 * holds the division; SetSystemMemoryDivision keeps the store pages it is given there, the total
 * staying fixed. Without the file the division is 0 0 4096 and kept for the process alone.
 */
#include <stdio.h>
#include <stdlib.h>

static int cursor_x, cursor_y;
static unsigned store_pages, ram_pages, page_size = 4096;

int SetCursorPos(int x, int y)
{
    cursor_x = x;
    cursor_y = y;
    return 1;
}

int AddFontResource(const char *path)
{
    FILE *f = fopen(path, "rb");
    if (!f)
        return 0;
    fclose(f);
    return 1;
}

int RemoveFontResource(const char *path)
{
    return AddFontResource(path);
}

static void load(void)
{
    const char *name = getenv("COREDLL_MEMDIV");
    FILE *f = name ? fopen(name, "r") : NULL;
    if (f) {
        if (fscanf(f, "%u %u %u", &store_pages, &ram_pages, &page_size) != 3)
            store_pages = ram_pages = 0;
        fclose(f);
    }
}

int GetSystemMemoryDivision(unsigned *store, unsigned *ram, unsigned *size)
{
    load();
    *store = store_pages;
    *ram = ram_pages;
    *size = page_size;
    return 1;
}

int SetSystemMemoryDivision(unsigned store)
{
    const char *name = getenv("COREDLL_MEMDIV");
    load();
    if (store > store_pages + ram_pages)
        return 0;
    ram_pages = store_pages + ram_pages - store;
    store_pages = store;
    FILE *f = name ? fopen(name, "w") : NULL;
    if (f) {
        fprintf(f, "%u %u %u\n", store_pages, ram_pages, page_size);
        fclose(f);
    }
    return 1;
}
