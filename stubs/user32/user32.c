/* Stand-in for the three Windows user32 calls that Alderex makes (window dragging and flashing).
   Under Mono there is no Windows window manager to send them to, so they only return. */
#include <stdint.h>

int SendMessage(void *hWnd, int msg, int wParam, int lParam) { return 0; }

int ReleaseCapture(void) { return 1; }

int FlashWindowEx(void *flashInfo) { return 1; }
