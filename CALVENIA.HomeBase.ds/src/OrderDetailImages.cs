/*
 * Reads and writes OrderDetailImage records on SQL Server or SQLite by giving TableAccess.Run one
 * delegate per backend, each with a null transaction. Read maps a column-name lookup to an
 * OrderDetailImage for ReadOne and ReadAll. The DataSet Update instead builds the arguments of Add
 * and Update straight from the row lookup. Images can be removed one at a time or all at once for
 * one order detail.
 */
using System.ComponentModel;
using System.Data;
using CALVENIA.HomeBase.cs;
using static CALVENIA.HomeBase.ds.TableAccess;

namespace CALVENIA.HomeBase.ds
{
    /// <summary>
    /// API interface for OrderDetailImage
    /// </summary>
    public class OrderDetailImages : Component, IOrderDetailImages
    {
        /// <summary>
        /// Picture is taken with as instead of Get, so any value that is not a byte array, such as
        /// a database null, becomes a null Picture rather than an error.
        /// </summary>
        private static OrderDetailImage Read(System.Func<string, object> f)
        {
            return new OrderDetailImage
            {
                OrderDetailImageId = Get<int>(f("OrderDetailImageId")), OrderDetailId = Get<int>(f("OrderDetailId")), Name = Get<string>(f("Name")),
                Description = Get<string>(f("Description")), Picture = f("Picture") as byte[], PosX = Get<int>(f("PosX")), PosY = Get<int>(f("PosY"))
            };
        }

        /// <summary>
        /// Returns the new id but, unlike the object-taking Add methods in FrameMembers and
        /// OrderDetails, writes it to no object.
        /// </summary>
        public int Add(int orderDetailId, string name, string description, byte[] picture, int posX, int posY)
        {
            return Run(c => OrderDetailImagesSql.Insert(orderDetailId, name, description, picture, posX, posY, c, null),
                c => OrderDetailImagesSQLite.Insert(orderDetailId, name, description, picture, posX, posY, c, null), -1);
        }

        public void Update(int orderDetailImageId, int orderDetailId, string name, string description, byte[] picture, int posX, int posY)
        {
            // All six values are sent, so a caller that changes only the position must still pass
            // the current name, description and picture.
            Run(c => OrderDetailImagesSql.Update(orderDetailImageId, orderDetailId, name, description, picture, posX, posY, c, null),
                c => OrderDetailImagesSQLite.Update(orderDetailImageId, orderDetailId, name, description, picture, posX, posY, c, null));
        }

        public void Delete(int orderDetailImageId)
        {
            Run(c => OrderDetailImagesSql.Delete(orderDetailImageId, c, null), c => OrderDetailImagesSQLite.Delete(orderDetailImageId, c, null));
        }

        public void DeleteAllByOrderDetail(int orderDetailId)
        {
            Run(c => OrderDetailImagesSql.DeleteAllByOrderDetailId(orderDetailId, c, null), c => OrderDetailImagesSQLite.DeleteAllByOrderDetailId(orderDetailId, c, null));
        }

        public OrderDetailImage Find(int orderDetailImageId)
        {
            return Run(c => ReadOne(OrderDetailImagesSql.Select(orderDetailImageId, c, null), Read), c => ReadOne(OrderDetailImagesSQLite.Select(orderDetailImageId, c, null), Read), null);
        }

        public OrderDetailImage[] FindByOrderDetail(int OrderDetailId)
        {
            return Run(c => ReadAll(OrderDetailImagesSql.SelectByOrderDetailId(OrderDetailId, c, null), Read),
                c => ReadAll(OrderDetailImagesSQLite.SelectByOrderDetailId(OrderDetailId, c, null), Read), new OrderDetailImage[0]);
        }

        public int Fill(DataSet dataSet)
        {
            return TableAccess.Fill(dataSet, "OrderDetailImages", "spgen_OrderDetailImagesSelectAll", "SELECT * FROM OrderDetailImages");
        }

        public int Fill(DataSet dataSet, int OrderDetailId)
        {
            return TableAccess.Fill(dataSet, "OrderDetailImages", "spgen_OrderDetailImagesSelectByOrderDetailId", "SELECT * FROM OrderDetailImages WHERE OrderDetailId = @OrderDetailId", "@OrderDetailId", OrderDetailId);
        }

        public int Update(DataSet dataSet)
        {
            // The add delegate reads every column except OrderDetailImageId, which the insert
            // assigns. The update delegate also reads that id to pick the row. Delete is passed as
            // the handler that takes the id of a removed row.
            return Save(Rows(dataSet, "OrderDetailImages"),
                f => Add(Get<int>(f("OrderDetailId")), Get<string>(f("Name")), Get<string>(f("Description")), f("Picture") as byte[], Get<int>(f("PosX")), Get<int>(f("PosY"))),
                f => Update(Get<int>(f("OrderDetailImageId")), Get<int>(f("OrderDetailId")), Get<string>(f("Name")), Get<string>(f("Description")), f("Picture") as byte[], Get<int>(f("PosX")), Get<int>(f("PosY"))),
                Delete);
        }
    }
}
