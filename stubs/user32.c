/* Stand-in for the two user32.dll functions that Form4.Form1_MouseDown calls to let a drag on the
 * form body move the window. Mono on Linux has no user32.dll and no window manager runs here, so
 * the build turns this file into libuser32.so beside the exe, and both functions return and do
 * nothing. */
int SendMessage(void *hWnd, int Msg, int wParam, int lParam)
{
	return 0;
}

int ReleaseCapture(void)
{
	return 1;
}
