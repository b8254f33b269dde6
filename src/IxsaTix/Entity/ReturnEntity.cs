/*
 * Carries a result as four settable values: a command name, a payload of any type, an error flag
 * and a message.
 */
using System.Runtime.CompilerServices;

namespace IxsaTix.Entity
{
	public class ReturnEntity
	{
		private string cmd;

		private object data;

		private bool hasErr;

		private string msg;

		public string CMD
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return cmd;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				cmd = value;
			}
		}

		/// <summary>
		/// The payload is typed as object, so readers must cast it to whatever type the producer
		/// stored; it is null until set.
		/// </summary>
		public object DATA
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return data;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				data = value;
			}
		}

		/// <summary>
		/// A bool field starts false, so a new instance reports no error until this is set.
		/// </summary>
		public bool HAS_ERR
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return hasErr;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				hasErr = value;
			}
		}

		public string MSG
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return msg;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				msg = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ReturnEntity()
		{
		}
	}
}
