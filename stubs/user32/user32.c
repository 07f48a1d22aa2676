/*
 * Stand-in for the Windows window API (user32.dll and kernel32.dll), which this machine lacks:
 * built as libuser32.so and libkernel32.so for the calls that EzeScan.PluginUtils.Common.Win32
 * declares. It keeps tables of registered classes and of windows, and writes each window's
 * create, title change and destroy to stderr, as an outside program watching for a window
 * class would see them. Strings arrive as UTF-16; errors are set as the Windows last error.
 */
#include <errno.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>

typedef uint16_t WCHAR;
typedef void *(*WNDPROC)(void *hwnd, unsigned int msg, void *wparam, void *lparam);

typedef struct {
	unsigned int style;
	WNDPROC lpfnWndProc;
	int cbClsExtra;
	int cbWndExtra;
	void *hInstance;
	void *hIcon;
	void *hCursor;
	void *hbrBackground;
	const WCHAR *lpszMenuName;
	const WCHAR *lpszClassName;
} WNDCLASSW;

#define MAX_ITEMS 64
#define WM_CREATE 0x0001
#define ERROR_INVALID_WINDOW_HANDLE 1400
#define ERROR_CANNOT_FIND_WND_CLASS 1407
#define ERROR_CLASS_ALREADY_EXISTS 1410
#define ERROR_CLASS_DOES_NOT_EXIST 1411
#define ERROR_CLASS_HAS_WINDOWS 1412

static void *const module_handle = (void *)0x400000;
static struct { WCHAR *name; void *module; WNDPROC proc; } classes[MAX_ITEMS];
static struct { intptr_t handle; int class_index; WCHAR *title; } windows[MAX_ITEMS];
static intptr_t next_handle = 0x10000;

static WCHAR *copy_string(const WCHAR *text)
{
	size_t length = 0;
	while (text && text[length])
		length++;
	WCHAR *copy = calloc(length + 1, sizeof(WCHAR));
	for (size_t i = 0; i < length; i++)
		copy[i] = text[i];
	return copy;
}

static int same_string(const WCHAR *a, const WCHAR *b)
{
	while (*a && *a == *b)
		a++, b++;
	return *a == *b;
}

/* Writes UTF-16 text as UTF-8 */
static void print_string(const WCHAR *text)
{
	for (; *text; text++) {
		uint32_t c = *text;
		if (c >= 0xD800 && c < 0xDC00 && text[1] >= 0xDC00 && text[1] < 0xE000)
			c = 0x10000 + ((c - 0xD800) << 10) + (*++text - 0xDC00);
		if (c < 0x80)
			fputc(c, stderr);
		else if (c < 0x800)
			fprintf(stderr, "%c%c", 0xC0 | c >> 6, 0x80 | (c & 0x3F));
		else if (c < 0x10000)
			fprintf(stderr, "%c%c%c", 0xE0 | c >> 12, 0x80 | (c >> 6 & 0x3F), 0x80 | (c & 0x3F));
		else
			fprintf(stderr, "%c%c%c%c", 0xF0 | c >> 18, 0x80 | (c >> 12 & 0x3F), 0x80 | (c >> 6 & 0x3F), 0x80 | (c & 0x3F));
	}
}

static void report(const char *what, int window)
{
	fprintf(stderr, "user32: %s window 0x%lx class=\"", what, (long)windows[window].handle);
	print_string(classes[windows[window].class_index].name);
	fputs("\" title=\"", stderr);
	print_string(windows[window].title);
	fputs("\"\n", stderr);
}

static int find_class(const WCHAR *name, void *module)
{
	for (int i = 0; i < MAX_ITEMS; i++)
		if (classes[i].name && classes[i].module == module && same_string(classes[i].name, name))
			return i;
	return -1;
}

static int find_window(void *hwnd)
{
	for (int i = 0; i < MAX_ITEMS; i++)
		if (windows[i].handle && windows[i].handle == (intptr_t)hwnd)
			return i;
	errno = ERROR_INVALID_WINDOW_HANDLE;
	return -1;
}

void *GetModuleHandleW(const WCHAR *module_name)
{
	return module_name ? NULL : module_handle;
}

unsigned short RegisterClassW(const WNDCLASSW *window_class)
{
	if (find_class(window_class->lpszClassName, window_class->hInstance) >= 0) {
		errno = ERROR_CLASS_ALREADY_EXISTS;
		return 0;
	}
	for (int i = 0; i < MAX_ITEMS; i++)
		if (!classes[i].name) {
			classes[i].name = copy_string(window_class->lpszClassName);
			classes[i].module = window_class->hInstance;
			classes[i].proc = window_class->lpfnWndProc;
			return (unsigned short)(0xC000 + i);
		}
	errno = ENOMEM;
	return 0;
}

int UnregisterClassW(const WCHAR *class_name, void *module)
{
	int index = find_class(class_name, module);
	if (index < 0) {
		errno = ERROR_CLASS_DOES_NOT_EXIST;
		return 0;
	}
	for (int i = 0; i < MAX_ITEMS; i++)
		if (windows[i].handle && windows[i].class_index == index) {
			errno = ERROR_CLASS_HAS_WINDOWS;
			return 0;
		}
	free(classes[index].name);
	classes[index].name = NULL;
	return 1;
}

void *CreateWindowExW(unsigned int ex_style, const WCHAR *class_name, const WCHAR *title, unsigned int style,
	int x, int y, int width, int height, void *parent, void *menu, void *module, void *param)
{
	int index = find_class(class_name, module);
	if (index < 0) {
		errno = ERROR_CANNOT_FIND_WND_CLASS;
		return NULL;
	}
	for (int i = 0; i < MAX_ITEMS; i++)
		if (!windows[i].handle) {
			windows[i].handle = ++next_handle;
			windows[i].class_index = index;
			windows[i].title = copy_string(title);
			report("create", i);
			classes[index].proc((void *)windows[i].handle, WM_CREATE, NULL, NULL);
			return (void *)windows[i].handle;
		}
	errno = ENOMEM;
	return NULL;
}

int SetWindowTextW(void *hwnd, const WCHAR *text)
{
	int i = find_window(hwnd);
	if (i < 0)
		return 0;
	free(windows[i].title);
	windows[i].title = copy_string(text);
	report("title of", i);
	return 1;
}

int DestroyWindow(void *hwnd)
{
	int i = find_window(hwnd);
	if (i < 0)
		return 0;
	report("destroy", i);
	free(windows[i].title);
	windows[i].handle = 0;
	return 1;
}

void *DefWindowProcW(void *hwnd, unsigned int msg, void *wparam, void *lparam)
{
	return NULL;
}

void *GetForegroundWindow(void)
{
	return NULL;
}
