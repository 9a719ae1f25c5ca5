/* Stand-in for Windows' user32.dll: SendMessage. There is no Win32 window to scroll here; it returns 0. */
#include <stdint.h>

intptr_t SendMessage(void *window, int message, intptr_t wparam, intptr_t lparam)
{
    return 0;
}
