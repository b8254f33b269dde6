/* Stand-in for the two User32.dll functions that Launcher/Program.cs calls, which Linux lacks.
   The build file compiles it into libUser32.so beside IxsaTix.exe; there is no window to move. */
int ShowWindowAsync(void *hWnd, int cmdShow) { return hWnd != 0; }
int SetForegroundWindow(void *hWnd) { return hWnd != 0; }
