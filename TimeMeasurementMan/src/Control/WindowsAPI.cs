/*
 * Declares the user32 entry points that bring a window to the front, show or restore it
 * asynchronously, and check whether it is minimized. The enum values match the Win32 SW_ show
 * commands passed as nCmdShow.
 */
using System;
using System.Runtime.InteropServices;

namespace TimeMeasurementMan.Control
{
	public class WindowsAPI
	{
		#region Win32 APIs

		[DllImport("user32.dll")]
		public static extern bool SetForegroundWindow(IntPtr hWnd);
		
		//窗口显示方式
		public enum ShowWindowEnum
		{
			SW_HIDE = 0,
			SW_NORMAL = 1,
			SW_SHOWMINIMIZED = 2,
			SW_MAXIMIZE = 3,
			SW_SHOWNOACTIVATE = 4,
			SW_SHOW = 5,
			SW_MINIMIZE = 6,
			SW_SHOWMINNOACTIVE = 7,
			SW_SHOWNA = 8,
			SW_RESTORE = 9,
			SW_SHOWDEFAULT = 10,
			SW_MAX = 11
		}
		//设置窗口显示方式
		[DllImport("user32.dll")]
		public static extern bool ShowWindowAsync(
			IntPtr hWnd, //Window句柄
			ShowWindowEnum nCmdShow //显示方式
			);
		//判断窗口是否处于最小化
		[DllImport("user32.dll")]
		public static extern bool IsIconic(
			IntPtr hWnd //窗口句柄
			);

		#endregion
	}
}
