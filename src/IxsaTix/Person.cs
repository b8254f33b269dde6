/*
 * Plain data holders with auto-properties and no logic: a Person carries name, phone, sex, age, a
 * VIP flag and an Address of province and street. PersonSerializer converts them to and from JSON
 * with Newtonsoft.Json, which maps these public properties by name.
 */
using System.Runtime.CompilerServices;

namespace IxsaTix
{
    public class Address
    {
        public string Province
        {
          [MethodImpl(MethodImplOptions.NoInlining)]
          get;
          [MethodImpl(MethodImplOptions.NoInlining)]
          set;
        }

        public string Street
        {
          [MethodImpl(MethodImplOptions.NoInlining)]
          get;
          [MethodImpl(MethodImplOptions.NoInlining)]
          set;
        }
    }

    public class Person
    {
        public string Name
        {
          [MethodImpl(MethodImplOptions.NoInlining)]
          get;
          [MethodImpl(MethodImplOptions.NoInlining)]
          set;
        }

        public string Phone
        {
          [MethodImpl(MethodImplOptions.NoInlining)]
          get;
          [MethodImpl(MethodImplOptions.NoInlining)]
          set;
        }

        public EnumSex Sex
        {
          [MethodImpl(MethodImplOptions.NoInlining)]
          get;
          [MethodImpl(MethodImplOptions.NoInlining)]
          set;
        }

        /// <summary>
        /// No range is enforced; any int, including a negative one, is kept as given.
        /// </summary>
        public int Age
        {
          [MethodImpl(MethodImplOptions.NoInlining)]
          get;
          [MethodImpl(MethodImplOptions.NoInlining)]
          set;
        }

        public bool IsVip
        {
          [MethodImpl(MethodImplOptions.NoInlining)]
          get;
          [MethodImpl(MethodImplOptions.NoInlining)]
          set;
        }

        /// <summary>
        /// Null until assigned; serializing a Person without one writes null for this property.
        /// </summary>
        public Address Addr
        {
          [MethodImpl(MethodImplOptions.NoInlining)]
          get;
          [MethodImpl(MethodImplOptions.NoInlining)]
          set;
        }
    }
}
