/* Stand-in for the one Windows call the menu makes, LockWindowUpdate (user32.dll): it locks a window's
 * redraw while a tab is built; under X11 there is nothing to lock, so it only reports success.
 * Built into libUser32.so beside the host and the tests, where Mono finds it for "User32.dll". */
int LockWindowUpdate(void *hWndLock)
{
    (void)hWndLock;
    return 1;
}
