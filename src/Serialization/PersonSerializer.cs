namespace Serialization;

using IxsaTix;
using System.Runtime.CompilerServices;

/// <summary>
/// Converts a Person to and from a string; both bodies here return null.
/// </summary>
class PersonSerializer
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string Serialize(Person person)
    {
        return null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static Person Deserialize(string json)
    {
        return null;
    }
}
