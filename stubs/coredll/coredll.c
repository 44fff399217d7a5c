/*
 * Stand-in for coredll.dll, the Windows CE system library, which Linux has not.
 * It holds only the three imports the program calls: FindWindow and SendMessage
 * (Program.Main, to find and activate a running instance) work on the X display;
 * keybd_event (EditData) does nothing.
 * Build: gcc -shared -fPIC -o libcoredll.so coredll.c -lX11
 */
#include <string.h>
#include <X11/Xlib.h>

static Window find_named(Display *display, Window window, const char *caption)
{
    Window root, parent, *children = NULL, found = 0;
    unsigned int count, i;
    char *name = NULL;

    if (XFetchName(display, window, &name) && name) {
        if (strcmp(name, caption) == 0)
            found = window;
        XFree(name);
    }
    if (!found && XQueryTree(display, window, &root, &parent, &children, &count)) {
        for (i = 0; i < count && !found; i++)
            found = find_named(display, children[i], caption);
        if (children)
            XFree(children);
    }
    return found;
}

/* Returns the id of the X window whose name equals the caption, 0 where there is none. */
void *FindWindow(void *class_name, const char *caption)
{
    Display *display = XOpenDisplay(NULL);
    Window found = 0;

    (void)class_name;
    if (!display)
        return 0;
    if (caption)
        found = find_named(display, DefaultRootWindow(display), caption);
    XCloseDisplay(display);
    return (void *)found;
}

/* WM_ACTIVATE (6) with WA_ACTIVE (1) maps, raises and focuses the window; other messages are ignored. */
void *SendMessage(void *hWnd, unsigned int msg, void *wParam, void *lParam)
{
    Display *display;

    (void)lParam;
    if (msg == 6 && (long)wParam == 1 && (display = XOpenDisplay(NULL))) {
        XMapRaised(display, (Window)hWnd);
        XSetInputFocus(display, (Window)hWnd, RevertToParent, CurrentTime);
        XCloseDisplay(display);
    }
    return 0;
}

/* Synthesised key strokes are not needed here. */
void keybd_event(unsigned char bVk, unsigned char bScan, int dwFlags, int dwExtraInfo)
{
    (void)bVk; (void)bScan; (void)dwFlags; (void)dwExtraInfo;
}
