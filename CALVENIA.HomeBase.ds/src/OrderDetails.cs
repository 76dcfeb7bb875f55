/*
 * Reads and writes OrderDetail records on SQL Server or SQLite through TableAccess.Run, with one
 * delegate per backend and no transaction. Read turns a column-name lookup into an OrderDetail and
 * serves both the reader-based finders and the DataSet save path. Updates from a DataSet and from
 * a DataRow[] both end in the same Save call, which routes each row to Add, Update or Delete.
 */
using System.ComponentModel;
using System.Data;
using System.Linq;
using CALVENIA.HomeBase.cs;
using static CALVENIA.HomeBase.ds.TableAccess;

namespace CALVENIA.HomeBase.ds
{
    /// <summary>
    /// API interface for OrderDetail
    /// </summary>
    public class OrderDetails : Component, IOrderDetails
    {
        /// <summary>
        /// The twelve names here must match both the table columns and the DataSet columns, because
        /// the same lookup serves readers and rows. Get converts each value, for example Price to
        /// decimal and StartDate to DateTime.
        /// </summary>
        private static OrderDetail Read(System.Func<string, object> f)
        {
            return new OrderDetail
            {
                OrderDetailId = Get<int>(f("OrderDetailId")), OrderId = Get<int>(f("OrderId")), Price = Get<decimal>(f("Price")), WorkType = Get<int>(f("WorkType")),
                Status = Get<int>(f("Status")), VehicleCriteriaId = Get<int>(f("VehicleCriteriaId")), EmployeeId = Get<int>(f("EmployeeId")),
                StartDate = Get<System.DateTime>(f("StartDate")), EndDate = Get<System.DateTime>(f("EndDate")), Comment = Get<string>(f("Comment")),
                Title = Get<string>(f("Title")), PriorityId = Get<int>(f("PriorityId"))
            };
        }

        public int Add(OrderDetail d)
        {
            // The id returned by the insert is stored on d and returned, so after Add the caller's
            // object holds its database id. The incoming d.OrderDetailId is never sent.
            return d.OrderDetailId = Run(c => OrderDetailsSql.Insert(d.OrderId, d.Price, d.WorkType, d.Status, d.VehicleCriteriaId, d.EmployeeId, d.StartDate, d.EndDate, d.Comment, d.Title, d.PriorityId, c, null),
                c => OrderDetailsSQLite.Insert(d.OrderId, d.Price, d.WorkType, d.Status, d.VehicleCriteriaId, d.EmployeeId, d.StartDate, d.EndDate, d.Comment, d.Title, d.PriorityId, c, null), -1);
        }

        public void Update(OrderDetail d)
        {
            // Every column is passed, so the object must carry all current values, not just the
            // changed ones.
            Run(c => OrderDetailsSql.Update(d.OrderDetailId, d.OrderId, d.Price, d.WorkType, d.Status, d.VehicleCriteriaId, d.EmployeeId, d.StartDate, d.EndDate, d.Comment, d.Title, d.PriorityId, c, null),
                c => OrderDetailsSQLite.Update(d.OrderDetailId, d.OrderId, d.Price, d.WorkType, d.Status, d.VehicleCriteriaId, d.EmployeeId, d.StartDate, d.EndDate, d.Comment, d.Title, d.PriorityId, c, null));
        }

        public void Delete(int OrderDetailId)
        {
            Run(c => OrderDetailsSql.Delete(OrderDetailId, c, null), c => OrderDetailsSQLite.Delete(OrderDetailId, c, null));
        }

        public void DeleteAllByOrder(int OrderId)
        {
            // Removes every detail with the given OrderId in a single backend call.
            Run(c => OrderDetailsSql.DeleteAllByOrderId(OrderId, c, null), c => OrderDetailsSQLite.DeleteAllByOrderId(OrderId, c, null));
        }

        public OrderDetail Find(int OrderDetailId)
        {
            return Run(c => ReadOne(OrderDetailsSql.Select(OrderDetailId, c, null), Read), c => ReadOne(OrderDetailsSQLite.Select(OrderDetailId, c, null), Read), null);
        }

        public OrderDetail[] FindByOrder(int OrderId)
        {
            return Run(c => ReadAll(OrderDetailsSql.SelectByOrderId(OrderId, c, null), Read), c => ReadAll(OrderDetailsSQLite.SelectByOrderId(OrderId, c, null), Read), new OrderDetail[0]);
        }

        public int Fill(DataSet dataset)
        {
            return TableAccess.Fill(dataset, "OrderDetails", "spgen_OrderDetailsSelectAll", "SELECT * FROM OrderDetails");
        }

        public int Fill(DataSet dataset, int OrderId)
        {
            return TableAccess.Fill(dataset, "OrderDetails", "spgen_OrderDetailsSelectByOrderId", "SELECT * FROM OrderDetails WHERE OrderId = @OrderId", "@OrderId", OrderId);
        }

        public int Update(DataSet changeDataSet)
        {
            // Rows yields a sequence, so ToArray is needed to reach the DataRow[] overload. This
            // keeps one Save path for both entry points.
            return Update(Rows(changeDataSet, "OrderDetails").ToArray());
        }

        public int Update(DataRow[] dataRows)
        {
            return Save(dataRows, f => Add(Read(f)), f => Update(Read(f)), Delete);
        }
    }
}
