/* Stand-in for gdi32.dll's GetDeviceCaps (Windows only; libgdiplus lacks it), mapped by the
   dllmap in src/App.config. Both vertical resolutions the program asks for (VERTRES and
   DESKTOPVERTRES) are the X display's height: there is no desktop scaling here. */
#include <X11/Xlib.h>

int GetDeviceCaps(void *hdc, int index)
{
    static int height = 0;
    (void)hdc; (void)index;
    if (height == 0) {
        Display *display = XOpenDisplay(NULL);
        if (display == NULL) return 1;
        height = DisplayHeight(display, DefaultScreen(display));
        XCloseDisplay(display);
    }
    return height;
}
