namespace CALVENIA.HomeBase.cs
{
    /// <summary>
    /// Marks a data-access component for one entity; IEntityFactory and IGenericEntityFactory
    /// return it.
    /// </summary>
    public interface IEntity
    {
    }
}
