using CALVENIA.Metadata;
using System;
using System.Data;

namespace CALVENIA.HomeBase.cs
{
    /// <summary>
    /// Interface for wheel criteria Entities
    /// </summary>
    public interface IWheelsCriteria : IEntity, IDisposable
    {
        #region Add method overload definitions
        /// <summary>
        /// Adds a WheelCriteria to the specified Axle Criteria
        /// </summary>
        /// <param name="name"></param>
        /// <param name="comment"></param>
        /// <param name="axleCriteriaId"></param>
        /// <param name="rightWheel"></param>
        /// <param name="maxToe"></param>
        /// <param name="minToe"></param>
        /// <param name="maxMaxTurnRight"></param>
        /// <param name="maxMaxTurnLeft"></param>
        /// <param name="minMaxTurnRight"></param>
        /// <param name="minMaxTurnLeft"></param>
        /// <param name="maxCamber"></param>
        /// <param name="minCamber"></param>
        /// <param name="maxKPI"></param>
        /// <param name="minKPI"></param>
        /// <param name="maxCaster"></param>
        /// <param name="minCaster"></param>
        /// <param name="maxTOOTLeft"></param>
        /// <param name="maxTOOTRight"></param>
        /// <param name="minTOOTLeft"></param>
        /// <param name="minTOOTRight"></param>
        /// <returns>The ID of the WheelCriteria in QC based on the axleCriteriaId</returns>
        int Add(string name, string comment, int axleCriteriaId, bool rightWheel, double maxToe, double minToe, double maxMaxTurnRight, double maxMaxTurnLeft, double minMaxTurnRight, double minMaxTurnLeft, double maxCamber, double minCamber, double maxKPI, double minKPI, double maxCaster, double minCaster, double maxTOOTLeft, double maxTOOTRight, double minTOOTLeft, double minTOOTRight);

        /// <summary>
        /// Adds a WheelCriteria to the specified Axle Criteria
        /// </summary>
        /// <param name="wheelCriteria"></param>
        /// <returns>The ID of the WheelCriteria in QC</returns>
        int Add(WheelCriteria wheelCriteria);
        #endregion

        #region Update method overload definitions
        /// <summary>
        /// Updates a WheelCriteria
        /// </summary>
        /// <param name="wheelCriteriaId"></param>
        /// <param name="name"></param>
        /// <param name="comment"></param>
        /// <param name="axleCriteriaId"></param>
        /// <param name="rightWheel"></param>
        /// <param name="maxToe"></param>
        /// <param name="minToe"></param>
        /// <param name="maxMaxTurnRight"></param>
        /// <param name="maxMaxTurnLeft"></param>
        /// <param name="minMaxTurnRight"></param>
        /// <param name="minMaxTurnLeft"></param>
        /// <param name="maxCamber"></param>
        /// <param name="minCamber"></param>
        /// <param name="maxKPI"></param>
        /// <param name="minKPI"></param>
        /// <param name="maxCaster"></param>
        /// <param name="minCaster"></param>
        /// <param name="maxTOOTLeft"></param>
        /// <param name="maxTOOTRight"></param>
        /// <param name="minTOOTLeft"></param>
        /// <param name="minTOOTRight"></param>
        void Update(int wheelCriteriaId, string name, string comment, int axleCriteriaId, bool rightWheel, double maxToe, double minToe, double maxMaxTurnRight, double maxMaxTurnLeft, double minMaxTurnRight, double minMaxTurnLeft, double maxCamber, double minCamber, double maxKPI, double minKPI, double maxCaster, double minCaster, double maxTOOTLeft, double maxTOOTRight, double minTOOTLeft, double minTOOTRight);

        /// <summary>
        /// Updates the specified WheelCriteria
        /// </summary>
        /// <param name="wheelCriteria"></param>
        void Update(WheelCriteria wheelCriteria);
        #endregion

        #region Find method overload definitions
        /// <summary>
        /// Finds the WheelCriteria corresponding to the wheelCriteriaId
        /// </summary>
        /// <param name="wheelCriteriaId"></param>
        /// <returns></returns>
        WheelCriteria Find(int wheelCriteriaId);

        /// <summary>
        /// Finds all WheelCriteria corresponding to the passed AxleCriteria
        /// </summary>
        /// <param name="axleCriteriaId"></param>
        /// <returns></returns>
        WheelCriteria[] FindByAxleCriteria(int axleCriteriaId);
        #endregion

        #region Delete method overload definitions
        /// <summary>
        /// Deletes the specified WheelCriteria
        /// </summary>
        /// <param name="wheelCriteriaId"></param>
        void Delete(int wheelCriteriaId);

        /// <summary>
        /// Deletes all WheelCriteria corresponding to the passed AxleCriteriaId
        /// </summary>
        /// <param name="AxleCriteriaId"></param>
        void DeleteByAxleCriteria(int AxleCriteriaId);
        #endregion

        #region Update with dataset method overload definition
        /// <summary>
        /// Updates a DataSet with tracked changes to WheelCriteria since last update sync
        /// </summary>
        /// <param name="dataset"></param>
        /// <returns>Number of entities affected</returns>
        /// <exception cref="NotSupportedException">Typed DataSet is required</exception>
        /// <exception cref="ObjectDisposedException">Current instance of WheelCriteria is disposed</exception>
        int Update(System.Data.DataSet dataset);
        #endregion

        #region Fill with dataset method overload definition
        /// <summary>
        /// Fills the typed dataset with records based on the last sync date and the changes in the HomeBase
        /// </summary>
        /// <param name="dataset"></param>
        /// <returns>Number of rows affected</returns>
        /// <exception cref="NotSupportedException">Typed DataSet is required</exception>
        /// <exception cref="ObjectDisposedException">Current instance of WheelCriteria is disposed</exception>
        int Fill(System.Data.DataSet dataset);
        #endregion
    }
}
