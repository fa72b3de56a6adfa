/* Stand-in for kernel32's GetWindowsDirectory: answers the folder named by the WINDIR environment variable ("" when unset). */
#include <stdlib.h>
#include <string.h>

unsigned int GetWindowsDirectory(char *buffer, unsigned int size)
{
    const char *dir = getenv("WINDIR");
    size_t len = dir ? strlen(dir) : 0;
    if (buffer == NULL || size <= len)
        return (unsigned int)(len + 1);
    memcpy(buffer, dir ? dir : "", len + 1);
    return (unsigned int)len;
}
