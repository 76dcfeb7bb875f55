/*
 * Reads and writes Region records on SQL Server or SQLite through TableAccess.Run, giving it one
 * delegate per backend with a null transaction. Read maps a column-name lookup to a Region and is
 * shared by the finders and the DataSet save path.
 */
using System.ComponentModel;
using System.Data;
using CALVENIA.HomeBase.cs;
using static CALVENIA.HomeBase.ds.TableAccess;

namespace CALVENIA.HomeBase.ds
{
    /// <summary>
    /// API interface for Region
    /// </summary>
    public class Regions : Component, IRegions
    {
        private static Region Read(System.Func<string, object> f)
        {
            // The foreign key column is spelled CountriesId, and readers and DataSet rows must use
            // that same name.
            return new Region { RegionId = Get<int>(f("RegionId")), CountriesId = Get<int>(f("CountriesId")), Name = Get<string>(f("Name")), Description = Get<string>(f("Description")) };
        }

        public int Add(Region region)
        {
            // The new id is written to region and returned, so the same object can be updated
            // right away.
            return region.RegionId = Run(c => RegionsSql.Insert(region.CountriesId, region.Name, region.Description, c, null),
                c => RegionsSQLite.Insert(region.CountriesId, region.Name, region.Description, c, null), -1);
        }

        public void Update(Region region)
        {
            Run(c => RegionsSql.Update(region.RegionId, region.CountriesId, region.Name, region.Description, c, null),
                c => RegionsSQLite.Update(region.RegionId, region.CountriesId, region.Name, region.Description, c, null));
        }

        public void Delete(int regionId)
        {
            Run(c => RegionsSql.Delete(regionId, c, null), c => RegionsSQLite.Delete(regionId, c, null));
        }

        public Region Find(int regionId)
        {
            return Run(c => ReadOne(RegionsSql.Select(regionId, c, null), Read), c => ReadOne(RegionsSQLite.Select(regionId, c, null), Read), null);
        }

        public Region[] FindByCountrie(int countriesId)
        {
            // Filters on CountriesId, which is passed unchanged to each backend's
            // select-by-country call.
            return Run(c => ReadAll(RegionsSql.SelectByCountriesId(countriesId, c, null), Read), c => ReadAll(RegionsSQLite.SelectByCountriesId(countriesId, c, null), Read), new Region[0]);
        }

        public Region[] GetAll()
        {
            return Run(c => ReadAll(RegionsSql.SelectAll(c, null), Read), c => ReadAll(RegionsSQLite.SelectAll(c, null), Read), new Region[0]);
        }

        public int Fill(DataSet dataset)
        {
            return TableAccess.Fill(dataset, "Regions", "spgen_RegionsSelectAll", "SELECT * FROM Regions");
        }

        public int Update(DataSet dataset)
        {
            // Save walks the rows of the Regions table and calls Add or Update with a Region built
            // by Read, or Delete with the row's id.
            return Save(Rows(dataset, "Regions"), f => Add(Read(f)), f => Update(Read(f)), Delete);
        }
    }
}
