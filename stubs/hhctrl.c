/* Stand-in for the native HTML Help viewer library (hhctrl.ocx): there is no help viewer
   here, so HtmlHelpW prints the command and the file it is asked to show and returns 0. */
#include <stdio.h>
#include <stdint.h>

int HtmlHelpW(int window, const uint16_t *file, unsigned int command, uintptr_t data)
{
    printf("HtmlHelp command %u: ", command);
    for (; file != NULL && *file != 0; file++)
    {
        putchar(*file < 128 ? (int)*file : '?');
    }
    putchar('\n');
    fflush(stdout);
    return 0;
}
