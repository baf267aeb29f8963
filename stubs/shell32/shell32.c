/*
 * Stand-in for the Windows shell (shell32.dll) on Linux, where it does not exist.
 * mainForm.AddFiles asks SHGetFileInfo for a file's small icon; this stand-in gives every
 * file the same blank 16x16 image, made by libgdiplus (which Mono's System.Drawing uses),
 * so that Icon.FromHandle and the list's image list can take it.
 * Built by MyCrypt.csproj into libshell32.so beside MyCrypt.exe.
 */
#include <stddef.h>

int GdipCreateBitmapFromScan0(int width, int height, int stride, int format, unsigned char *scan0, void **bitmap);

#define PixelFormat32bppARGB 0x26200A

/* SHFILEINFO begins with hIcon, the only field that the program reads */
void *SHGetFileInfo(const char *pszPath, unsigned int dwFileAttributes, void **psfi, unsigned int cbSizeFileInfo, unsigned int uFlags)
{
	if (GdipCreateBitmapFromScan0(16, 16, 0, PixelFormat32bppARGB, NULL, psfi) != 0)
		return NULL;
	return (void *)1;
}
