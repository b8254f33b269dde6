namespace Serialization;

using IxsaTix;
using Newtonsoft.Json;
using System.Runtime.CompilerServices;

/// <summary>
/// Converts a Person, with its address and sex, to and from a JSON string.
/// </summary>
class PersonSerializer
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string Serialize(Person person)
    {
        return JsonConvert.SerializeObject(person);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static Person Deserialize(string json)
    {
        return JsonConvert.DeserializeObject<Person>(json);
    }
}
