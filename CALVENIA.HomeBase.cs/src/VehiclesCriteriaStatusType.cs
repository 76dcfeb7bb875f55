/*
 * Criteria statuses: three template kinds (0 to 2), then History and Library.
 */
namespace CALVENIA.HomeBase.cs
{
    public enum VehiclesCriteriaStatusType
    {
        TemplateDefault = 0,
        TemplateManufacturer = 1,
        TemplateUser = 2,
        History = 3,
        Library = 4
    }
}
