/* Stand-in for the Windows shell's shell32.dll: SHChangeNotify. There is no shell to notify here. */
#include <stdint.h>

void SHChangeNotify(uint32_t event_id, uint32_t flags, void *item1, void *item2)
{
}
