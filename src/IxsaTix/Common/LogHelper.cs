/*
 * Appends error text, prefixed with the local time, to error.log in the program's base folder
 * through one lazily created shared instance. The static constructor creates syncRoot first. Both
 * the instance getter and every write lock on it, and the exception overload passes ex.ToString()
 * to the string overload.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;

namespace IxsaTix.Common
{
	/// <summary>
	/// Process-wide error log, reached through LogHelperInstance: each error is appended, after its
	/// time, to error.log in the program's folder.
	/// </summary>
	public class LogHelper
	{
		private static LogHelper instance;

		private static object syncRoot;

		public static LogHelper LogHelperInstance
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// The outer test skips the lock once the instance exists; the inner test stops two
				// threads that both passed the outer one from building two instances.
				if (instance == null)
				{
					lock (syncRoot)
					{
						if (instance == null)
						{
							instance = new LogHelper();
						}
					}
				}
				return instance;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void WriteError(Exception ex)
		{
			WriteError(ex.ToString());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void WriteError(string message)
		{
			lock (syncRoot)
			{
				// AppendAllText creates the file if it is missing, and any IO failure reaches the
				// caller.
				File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "error.log"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + message + Environment.NewLine);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public LogHelper()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static LogHelper()
		{
			syncRoot = new object();
		}
	}
}
