namespace IxsaTix
{
    /// <summary>
    /// Sex of a person.
    /// </summary>
    public enum EnumSex : int
    {
        /// <summary>
        /// Explicit values fix the stored or printed integer; renumbering changes meaning.
        /// </summary>
        Girl = 0,
        Boy = 1,
    }
}
