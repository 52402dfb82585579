/* Stand-in for the two Windows user32.dll functions the program imports (HideCaret, SendMessage):
   Mono's own user32 mapping lacks HideCaret. There is no caret or message queue here: both
   report success and do nothing. Built into libuser32.so next to ListItemEditor.exe. */
int HideCaret(void *hwnd)
{
    return 1;
}

long SendMessage(void *hwnd, int msg, long wParam, long lParam)
{
    return 0;
}
