using CALVENIA.Metadata;
using System;
using System.Data;

namespace CALVENIA.HomeBase.cs
{
    /// <summary>
    /// Interface for WorkTypes
    /// </summary>
    public interface IWorkTypes : IEntity, IDisposable
    {
        #region Add method overload definitions
        /// <summary>
        /// Adds the specified WorkType
        /// </summary>
        /// <param name="workType"></param>
        /// <returns>The ID of the WorkType inserted in the HomeBase</returns>
        int Add(WorkType workType);
        #endregion

        #region Update method overload definitions
        /// <summary>
        /// Updates the specified WorkType
        /// </summary>
        /// <param name="workType"></param>
        void Update(WorkType workType);
        #endregion

        #region Find method overload definitions
        /// <summary>
        /// Finds the specified WorkType
        /// </summary>
        /// <param name="workTypeId"></param>
        /// <returns></returns>
        WorkType Find(int workTypeId);

        /// <summary>
        /// Finds the WorkTypes attached to the specififed systemTypeId
        /// </summary>
        /// <param name="systemTypeId"></param>
        /// <returns></returns>
        WorkType[] FindBySystemType(int systemTypeId);
        #endregion

        #region Delete method overload definitions
        /// <summary>
        /// Deletes the specified WorkType
        /// </summary>
        /// <param name="workTypeId"></param>
        void Delete(int workTypeId);

        /// <summary>
        /// Deletes all WorkTypes attached to the specified systemTypeId
        /// </summary>
        /// <param name="systemTypeId"></param>
        void DeleteAllBySystemTypeId(int systemTypeId);
        #endregion

        #region Update with dataset method overload definition
        /// <summary>
        /// Updates a DataSet with tracked changes to WorkTypes since last update sync
        /// </summary>
        /// <param name="dataset"></param>
        /// <returns>Number of entities affected</returns>
        /// <exception cref="NotSupportedException">Typed DataSet is required</exception>
        /// <exception cref="ObjectDisposedException">Current instance of WorkTypes is disposed</exception>
        int Update(DataSet dataset);
        #endregion
        #region Fill with dataset method overload definition
        /// <summary>
        /// Filss the typed dataset with records based on the last sync date and the changes in the HomeBase
        /// </summary>
        /// <param name="dataset"></param>
        /// <returns>Number of rows affected</returns>
        /// <exception cref="NotSupportedException">Typed DataSet is required</exception>
        /// <exception cref="ObjectDisposedException">Current instance of WorkTypes is disposed</exception>
        int Fill(DataSet dataset);
        #endregion
    }
}
