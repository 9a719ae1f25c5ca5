/* Stand-in for the Windows shell's shlwapi.dll: StrCmpLogicalW, the natural order of file names.
   Runs of digits compare as numbers, other characters compare case-insensitively. Strings are UTF-16. */
#include <stdint.h>
#include <wctype.h>

static int is_digit(uint16_t c) { return c >= '0' && c <= '9'; }

int StrCmpLogicalW(const uint16_t *x, const uint16_t *y)
{
    while (*x && *y) {
        if (is_digit(*x) && is_digit(*y)) {
            while (*x == '0') x++;
            while (*y == '0') y++;
            const uint16_t *xe = x, *ye = y;
            while (is_digit(*xe)) xe++;
            while (is_digit(*ye)) ye++;
            if (xe - x != ye - y)
                return xe - x < ye - y ? -1 : 1;
            for (; x < xe; x++, y++)
                if (*x != *y)
                    return *x < *y ? -1 : 1;
            continue;
        }
        wint_t a = towlower(*x), b = towlower(*y);
        if (a != b)
            return a < b ? -1 : 1;
        x++;
        y++;
    }
    return *x ? 1 : (*y ? -1 : 0);
}
