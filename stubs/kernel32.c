/* Stand-in for the Windows kernel32 functions that FrmCapturador imports, so that it runs
   under Mono on Linux: a global atom table of this process. Not the Windows library. */
#include <stdlib.h>
#include <string.h>
#include <strings.h>

#define MAXIMUM_ATOM 0xC000
#define ATOMS 0x4000

static struct { char *name; int references; } atoms[ATOMS];

unsigned short GlobalAddAtom(const char *name)
{
    int i, unused = -1;

    for (i = 0; i < ATOMS; i++) {
        if (atoms[i].references && strcasecmp(atoms[i].name, name) == 0) {
            atoms[i].references++;
            return MAXIMUM_ATOM + i;
        }
        if (!atoms[i].references && unused < 0)
            unused = i;
    }
    if (unused < 0)
        return 0;
    atoms[unused].name = strdup(name);
    atoms[unused].references = 1;
    return MAXIMUM_ATOM + unused;
}

unsigned short GlobalDeleteAtom(unsigned short atom)
{
    int i = atom - MAXIMUM_ATOM;

    if (i >= 0 && i < ATOMS && atoms[i].references && --atoms[i].references == 0)
        free(atoms[i].name);
    return 0;
}
