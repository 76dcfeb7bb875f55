namespace CALVENIA.WpfUtilities.TireManagement
{
    /// <summary>
    /// One entry of <see cref="RadialConstructionTypeList"/>: the number of a
    /// <see cref="RadialConstructionTypes"/> value and its name.
    /// </summary>
    public class RadialConstructionType
    {
        public RadialConstructionType(int id, string name)
        {
            Id = id;
            Name = name;
        }

        public int Id { get; }

        public string Name { get; }
    }
}
