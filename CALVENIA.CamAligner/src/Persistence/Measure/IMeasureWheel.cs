/*
 * Defines a bindable measured wheel: toe, caster, camber and KPI values, each with a read-only
 * limit type, plus scales, runouts and session data. Criteria holds the wheel's limits, and load
 * and save come as commands and async methods.
 */
using CALVENIA.CamAligner.Persistence.Criteria;
using CALVENIA.Types;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Input;

namespace CALVENIA.CamAligner.Persistence.Measure
{
    public interface IMeasureWheel: INotifyPropertyChanged
    {
        #region Commands
        ICommand SaveCommand { get; }
        ICommand LoadCommand { get; }
        #endregion
        #region Fields
        ICriteriaWheel Criteria { get; set; }
        #endregion
        #region Methods
        Task LoadAsync();
        /// <summary>
        /// Unlike the axle, frame and order, SaveAsync here takes no propagate flag.
        /// </summary>
        Task SaveAsync();
        #endregion

        #region Properties
        double Toe { get; set; }
        EnumLimitType ToeLimitType { get; }
        double Caster { get; set; }
        EnumLimitType CasterLimitType { get; }
        double Camber { get; set; }
        EnumLimitType CamberLimitType { get; }
        double FrontScale { get; set; }
        double RearScale { get; set; }
        double ToeCentrePoint { get; set; }
        double KPI { get; set; }
        EnumLimitType KPILimitType { get; }

        double ToeMaxTurn { get; set; }
        /// <summary>
        /// Max-turn toe is a single value but has separate limit types for left and right turns.
        /// </summary>
        EnumLimitType LeftToeMaxTurnLimitType { get; }
        EnumLimitType RightToeMaxTurnLimitType { get; }
        double ToeRunout { get; set; }
        double CamberRunout { get; set; }
        #endregion
        #region Temporary session data
        IWheelSessionData TempSessionData { get; set; }
        ISessionTurnCalculations SessionTurnCalculations { get; set; }
        #endregion

    }
}
