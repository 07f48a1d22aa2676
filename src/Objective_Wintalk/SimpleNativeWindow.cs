/*
 * Wraps one visible top-level Win32 window, created from a window class that is registered for it.
 * ShowWindow registers the class and creates the window, and it throws if a handle already exists.
 * CloseWindow destroys the window and unregisters the class. Dispose calls CloseWindow once.
 */
using EzeScan.PluginUtils.Common;
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Objective_Wintalk
{
	internal sealed class SimpleNativeWindow : IDisposable
	{
		private IntPtr _windowHandle;
		private IntPtr _hInstance;
		private string _className;
		private bool _isDisposed;
		private WndProcDelegate _wndProc;

		public SimpleNativeWindow()
		{
		}

		private void ThrowIfHandleCreated()
		{
			if (_windowHandle != IntPtr.Zero)
			{
				throw new InvalidOperationException("The window handle has already been created");
			}
		}

		private void ThrowIfHandleNotCreated()
		{
			if (_windowHandle == IntPtr.Zero)
			{
				throw new InvalidOperationException("The window handle has not been created");
			}
		}

		public IntPtr Handle
		{
			get
			{
				return _windowHandle;
			}
		}

		public void ShowWindow(string class_name, string title, int left, int top, int width, int height)
		{
			ThrowIfHandleCreated();
			_hInstance = Win32.GetModuleHandle(null);
			_className = class_name;

			WNDCLASS window_class = new WNDCLASS();
			window_class.hInstance = _hInstance;
			window_class.lpszClassName = _className;
			// The delegate is kept in a field so the garbage collector does not reclaim it while
			// the registered class still points to it.
			_wndProc = WndProc;
			window_class.lpfnWndProc = _wndProc;
			if (Win32.RegisterClass(ref window_class) == 0)
			{
				throw new Win32Exception(Marshal.GetLastWin32Error());
			}

			// WS_VISIBLE
			_windowHandle = Win32.CreateWindowEx(0, _className, title, 0x10000000, left, top, width, height, IntPtr.Zero, IntPtr.Zero, _hInstance, IntPtr.Zero);
			if (_windowHandle == IntPtr.Zero)
			{
				throw new Win32Exception(Marshal.GetLastWin32Error());
			}
		}

		public void CloseWindow()
		{
			if (_windowHandle != IntPtr.Zero)
			{
				Win32.DestroyWindow(_windowHandle);
				// Clearing the handle makes later CloseWindow calls do nothing and lets ShowWindow
				// run again.
				_windowHandle = IntPtr.Zero;
				Win32.UnregisterClass(_className, _hInstance);
			}
		}

		public void SetWindowText(string window_text)
		{
			ThrowIfHandleNotCreated();
			Win32.SetWindowText(_windowHandle, window_text);
		}

		private IntPtr WndProc(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam)
		{
			// Every message goes to default processing. Exceptions are swallowed so none reaches
			// the native caller, which then receives zero.
			try
			{
				return Win32.DefWindowProc(hWnd, msg, wParam, lParam);
			}
			catch
			{ }
			return IntPtr.Zero;
		}

		public void Dispose()
		{
			if (!_isDisposed)
			{
				CloseWindow();
				_isDisposed = true;
			}
		}
	}
}
