/* Stand-in for user32's LoadCursor/DestroyCursor: a blank 32x32 cursor image made with libgdiplus (a cursor handle under Mono is a GDI+ image). */
#include <dlfcn.h>
#include <stddef.h>

typedef int (*CreateBitmap)(int, int, int, int, void *, void **);
typedef int (*DisposeImage)(void *);

static void *gdiplus(const char *name)
{
    void *lib = dlopen("libgdiplus.so.0", RTLD_LAZY);
    return lib ? dlsym(lib, name) : NULL;
}

void *LoadCursor(void *instance, int name)
{
    CreateBitmap create = (CreateBitmap)gdiplus("GdipCreateBitmapFromScan0");
    void *bitmap = NULL;
    if (create == NULL || create(32, 32, 0, 0x26200A /* 32bpp ARGB */, NULL, &bitmap) != 0)
        return NULL;
    return bitmap;
}

int DestroyCursor(void *cursor)
{
    DisposeImage dispose = (DisposeImage)gdiplus("GdipDisposeImage");
    return dispose != NULL && cursor != NULL && dispose(cursor) == 0;
}
