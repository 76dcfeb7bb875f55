/*
 * Defines a bindable alignment order that holds one vehicle and its order-level criteria, with
 * comments, state and mileage. Loading and saving come both as commands and as async methods, and
 * SaveAsync takes a propagate flag.
 */
using CALVENIA.CamAligner.Persistence.Criteria;
using CALVENIA.HomeBase.cs;
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Input;

namespace CALVENIA.CamAligner.Persistence.Measure
{
    public interface IMeasureOrder : INotifyPropertyChanged
    {
        #region Commands
        ICommand SaveCommand { get; }
        ICommand LoadCommand { get; }
        #endregion
        #region Fields
        IMeasureVehicle Vehicle { get; set; }
        ICriteriaOrder Criteria { get; set; }
        #endregion
        #region Methods
        Task SaveAsync(bool propagate);
        Task LoadAsync();
        #endregion
        #region Properties
        string Comments { get; set; }
        OrderStateTypes OrderState { get; set; }

        /// <summary>
        /// Milage in Kilometres
        /// </summary>
        int Milage { get; set; }

        ReferenceType ReferenceType { get; }
        bool SinglesidedSteerbox { get; }
        #endregion
        #region Methods
        /// <summary>
        /// Returns an axle picked by the caller's predicate, for use as the alignment reference.
        /// </summary>
        IMeasureAxle GetAlignReferenceAxleByPredicate(Predicate<IMeasureAxle> axlePredicate);
        #endregion
    }
}
