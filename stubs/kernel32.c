/* Linux stand-in for the two kernel32 functions that ZebraPrint calls, built as libkernel32.so:
   a handle is a file descriptor. */
#include <fcntl.h>
#include <unistd.h>

/* Opens an existing file for writing and never creates one (GENERIC_WRITE, OPEN_EXISTING);
   -1 is INVALID_HANDLE_VALUE. */
int CreateFileA(const char *lpFileName, int dwDesiredAccess, int dwShareMode, void *lpSecurityAttributes,
    int dwCreationDisposition, int dwFlagsAndAttributes, int hTemplateFile)
{
    return open(lpFileName, O_WRONLY);
}

/* Nonzero on success, 0 on failure, as in Win32. */
int CloseHandle(int hObject)
{
    return close(hObject) == 0;
}
