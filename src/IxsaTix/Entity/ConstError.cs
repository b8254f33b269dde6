/*
 * Holds the text for an invalid command as a compile-time constant.
 */
using System.Runtime.CompilerServices;

namespace IxsaTix.Entity
{
	public class ConstError
	{
		public const string UnknowCommand = "无效的命令!";

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ConstError()
		{
		}
	}
}
