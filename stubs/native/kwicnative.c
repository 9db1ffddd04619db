/*
 * Stand-in for the Windows user32.dll and mpr.dll entries that KWICFinder4 calls and Mono lacks.
 * KWICFinder4.exe.config (App.config) maps exactly these entries here on systems other than Windows.
 * There is no Windows clipboard-listener list, window message queue or network-drive dialog here:
 * the listener calls succeed without effect, SendMessage (only WM_SETREDRAW is sent) does nothing,
 * and the network-drive dialogs report that they are not supported.
 */
#include <stdint.h>

#define ERROR_NOT_SUPPORTED 50

int AddClipboardFormatListener(void *hwnd) { return 1; }
int RemoveClipboardFormatListener(void *hwnd) { return 1; }
intptr_t SendMessage(void *hwnd, int msg, intptr_t wParam, intptr_t lParam) { return 0; }
int WNetConnectionDialog(int hwnd, int dwType) { return ERROR_NOT_SUPPORTED; }
int WNetDisconnectDialog(int hwnd, int dwType) { return ERROR_NOT_SUPPORTED; }
