/* Stand-in for the Windows user32.dll caret query that UILib's LogTextBox calls through DllImport
   (Mono on Linux has no user32). Mono keeps its caret inside its own windowing layer, which a native
   library cannot read, so the caret is reported at the top left of its control. */
typedef struct { int x; int y; } POINT;

int GetCaretPos(POINT *lpPoint)
{
    lpPoint->x = 0;
    lpPoint->y = 0;
    return 1;
}
