/* Stand-in for the Windows user32 functions that FrmCapturador imports, so that it runs
   under Mono on Linux. RegisterHotKey grabs the key on the X display's root window; a thread
   with its own display connection waits for it and posts WM_HOTKEY to the window as the
   ClientMessage that Mono's X11 driver takes for a posted message. Not the Windows library. */
#include <pthread.h>
#include <X11/Xlib.h>
#include <X11/keysym.h>

#define WM_HOTKEY 0x312
#define MOD_ALT 0x1
#define MOD_CONTROL 0x2
#define MOD_SHIFT 0x4
#define MOD_WIN 0x8
#define VK_F1 0x70
#define VK_F24 0x87
#define HOTKEYS 64
#define MODIFIERS (Mod1Mask | ControlMask | ShiftMask | Mod4Mask)

static const unsigned int locks[] = { 0, LockMask, Mod2Mask, LockMask | Mod2Mask };
static Display *display;
static struct { Window hwnd; int id; KeyCode key; unsigned int modifiers; } hotkeys[HOTKEYS];
static int count, failed;

static int grab_error(Display *d, XErrorEvent *error)
{
    failed = 1;
    return 0;
}

static void *wait_hotkeys(void *unused)
{
    Atom post = XInternAtom(display, "_SWF_PostMessageAtom", False);
    XEvent event;
    int i;

    for (;;) {
        XNextEvent(display, &event);
        if (event.type != KeyPress)
            continue;
        XLockDisplay(display);
        for (i = 0; i < count; i++) {
            if (hotkeys[i].key == event.xkey.keycode && hotkeys[i].modifiers == (event.xkey.state & MODIFIERS)) {
                XEvent message = { 0 };
                message.xclient.type = ClientMessage;
                message.xclient.window = hotkeys[i].hwnd;
                message.xclient.message_type = post;
                message.xclient.format = 32;
                message.xclient.data.l[0] = hotkeys[i].hwnd;
                message.xclient.data.l[1] = WM_HOTKEY;
                message.xclient.data.l[2] = hotkeys[i].id;
                XSendEvent(display, hotkeys[i].hwnd, False, 0, &message);
            }
        }
        XFlush(display);
        XUnlockDisplay(display);
    }
    return NULL;
}

int RegisterHotKey(void *hwnd, int id, int fsModifiers, int vk)
{
    unsigned int modifiers = 0;
    XErrorHandler previous;
    pthread_t thread;
    KeyCode key;
    int i;

    if (vk < VK_F1 || vk > VK_F24 || count == HOTKEYS)
        return 0;
    if (!display) {
        XInitThreads();
        if (!(display = XOpenDisplay(NULL)))
            return 0;
        pthread_create(&thread, NULL, wait_hotkeys, NULL);
    }
    if (fsModifiers & MOD_ALT) modifiers |= Mod1Mask;
    if (fsModifiers & MOD_CONTROL) modifiers |= ControlMask;
    if (fsModifiers & MOD_SHIFT) modifiers |= ShiftMask;
    if (fsModifiers & MOD_WIN) modifiers |= Mod4Mask;

    XLockDisplay(display);
    key = XKeysymToKeycode(display, XK_F1 + vk - VK_F1);
    failed = 0;
    previous = XSetErrorHandler(grab_error);
    for (i = 0; i < 4; i++)
        XGrabKey(display, key, modifiers | locks[i], DefaultRootWindow(display), False, GrabModeAsync, GrabModeAsync);
    XSync(display, False);
    XSetErrorHandler(previous);
    if (!failed) {
        hotkeys[count].hwnd = (Window)hwnd;
        hotkeys[count].id = id;
        hotkeys[count].key = key;
        hotkeys[count].modifiers = modifiers;
        count++;
    }
    XUnlockDisplay(display);
    return !failed;
}

int UnregisterHotKey(void *hwnd, int id)
{
    int i, j, found = 0;

    if (!display)
        return 0;
    XLockDisplay(display);
    for (i = 0; i < count; i++) {
        if (hotkeys[i].hwnd == (Window)hwnd && hotkeys[i].id == id) {
            for (j = 0; j < 4; j++)
                XUngrabKey(display, hotkeys[i].key, hotkeys[i].modifiers | locks[j], DefaultRootWindow(display));
            hotkeys[i] = hotkeys[--count];
            found = 1;
            break;
        }
    }
    XFlush(display);
    XUnlockDisplay(display);
    return found;
}
