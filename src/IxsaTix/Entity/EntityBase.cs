/*
 * Declares an empty public base class with only a parameterless constructor.
 */
using System.Runtime.CompilerServices;

namespace IxsaTix.Entity
{
	public class EntityBase
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public EntityBase()
		{
		}
	}
}
