/*
 * A WPF user control that shows one axle's left, right and total toe, an out-of-square style
 * half-difference and a parallelism value. The owner fills the public toe fields, the before/after
 * lists, the axle index and the limit objects, then calls UpdateValues to push formatted values
 * into the boxes. Each time the control becomes visible, Translate reapplies box names and limits,
 * choosing the middle box's caption and last limit argument from the two mode flags set through
 * UpdateSteeringBox and UpdateStraightAhead.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using CALVENIA.itrack2.Interfaces;
using CALVENIA.itrack2.Persistance;
using CALVENIA.Math;
using CALVENIA.HomeBase;
using System.Linq;

namespace CALVENIA.itrack2
{
    /// <summary>
    /// Interaction logic for AdjustMenuParallelismText.xaml
    /// </summary>
    public partial class AdjustMenuParallelismText : UserControl, IView
    {
        #region Variables

        #region private

        /// <summary>
        /// If both flags are set, steering box mode wins because Translate tests it first.
        /// </summary>
        private bool _SteeringBoxInsteadOfOOS = false;
        private bool _StraightAheadInsteadOfOOS = false;

        #endregion private

        #region public

        /// <summary>
        /// NaN marks a reading not yet supplied by the owner.
        /// </summary>
        public double LeftToe = double.NaN;

        public double RightToe = double.NaN;

        public double LeftCamber = double.NaN;

        public double RightCamber = double.NaN;

        public double TotalToe = double.NaN;

        private double _Parallelism = double.NaN;

        /// <summary>
        /// UpdateValues writes AfterOOSList[CurrentAxleIndex], so this list must already hold an
        /// element at that index or an ArgumentOutOfRangeException is thrown.
        /// </summary>
        public List<double> BeforeOOSList = new List<double>();

        public List<double> AfterOOSList = new List<double>();

        public int CurrentAxleIndex = 0;

        public AdjustMenu.Limit TotalToeLimit = new AdjustMenu.Limit();

        public AdjustMenu.Limit OOSLimit = new AdjustMenu.Limit();

        public AdjustMenu.Limit LeftCamberLimit = new AdjustMenu.Limit();

        public AdjustMenu.Limit RightCamberLimit = new AdjustMenu.Limit();

        public AdjustMenu.Limit ParallelismLimit = new AdjustMenu.Limit();

        #endregion public

        #endregion Variables

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AdjustMenuParallelismText"/> class.
        /// </summary>
        public AdjustMenuParallelismText()
        {
            InitializeComponent();
        }

        #endregion Constructors

        #region Methods

        public void UpdateValues()
        {
            LeftToeBox.SetValue(Angle.Format(LeftToe, Global.HomeBaseConfiguration.UnitTOE, true), LeftToe);
            RightToeBox.SetValue(Angle.Format(RightToe, Global.HomeBaseConfiguration.UnitTOE, true), RightToe);
            TotalToeBox.SetValue(Angle.Format(TotalToe, Global.HomeBaseConfiguration.UnitTOE, true), TotalToe);

            // Any comparison with NaN is false, so an unset toe follows the else branch, just like
            // one at or below DbHandler.NoValue.
            if ((LeftToe > DbHandler.NoValue) && (RightToe > DbHandler.NoValue))
            {
                // All three branches write the same half-difference, e.g. right 0.30 and left 0.10
                // give 0.10; only the caption and limits set in Translate differ between modes.
                if (_SteeringBoxInsteadOfOOS)
                    OOSBox.SetValue(Angle.Format((RightToe - LeftToe) / 2, Global.HomeBaseConfiguration.UnitTOE, true), (RightToe - LeftToe) / 2);
                else if (_StraightAheadInsteadOfOOS)
                    OOSBox.SetValue(Angle.Format((RightToe - LeftToe) / 2, Global.HomeBaseConfiguration.UnitTOE, true), (RightToe - LeftToe) / 2);
                else
                    OOSBox.SetValue(Angle.Format((RightToe - LeftToe) / 2, Global.HomeBaseConfiguration.UnitTOE, true), (RightToe - LeftToe) / 2);

                // The current axle's entry is replaced before the parallelism is computed, so the
                // result uses the live reading while other axles keep their stored values.
                AfterOOSList[CurrentAxleIndex] = (RightToe - LeftToe) / 2;
                _Parallelism = Calculations.CalcAdjustParallellism(BeforeOOSList, AfterOOSList);
                ParallelismBox.SetValue(Angle.Format(_Parallelism, Global.HomeBaseConfiguration.UnitTOE, true), _Parallelism);
            }
            else
            {
                // AfterOOSList is left untouched here, so the axle's previous half-difference
                // stays in the list.
                OOSBox.SetValue(Angle.Format(DbHandler.NoValue, Global.HomeBaseConfiguration.UnitTOE, true), DbHandler.NoValue);
                ParallelismBox.SetValue(Angle.Format(DbHandler.NoValue, Global.HomeBaseConfiguration.UnitTOE, true), DbHandler.NoValue);
            }
        }

        public void UpdateSteeringBox(bool value)
        {
            // Only stored; the box caption and limits change at the next Translate, which runs
            // when the control next becomes visible.
            _SteeringBoxInsteadOfOOS = value;
        }
        public void UpdateStraightAhead(bool value)
        {
            _StraightAheadInsteadOfOOS = value;
        }

        public void Activate()
        {
        }

        /// <summary>
        /// Translates all the labels and strings of the menu. This method can be called anytime the language is changed.
        /// </summary>
        private void Translate()
        {
            // Limits are read at this point, so the limit objects must be assigned before the
            // control is shown.
            TotalToeBox.SetLimits(TotalToeLimit.Min, TotalToeLimit.Max, Global.HomeBaseConfiguration.UnitTOE, true);
            TotalToeBox.BoxName = Global.LanguageService.Translate.Dialog_AxelCriteriaLabelTotalToe;
            TotalToeBox.Reset();

            if (_SteeringBoxInsteadOfOOS)
            {
                // The last argument is true only in straight-ahead mode, matching the left toe box
                // rather than the right.
                OOSBox.SetLimits(OOSLimit.Min, OOSLimit.Max, Global.HomeBaseConfiguration.UnitTOE, false);
                OOSBox.BoxName = Global.LanguageService.Translate.Label_SteeringBox;
                OOSBox.Reset();
            }
            else if (_StraightAheadInsteadOfOOS)
            {
                OOSBox.SetLimits(OOSLimit.Min, OOSLimit.Max, Global.HomeBaseConfiguration.UnitTOE, true);
                OOSBox.BoxName = Global.LanguageService.Translate.Label_StraightAhead;
                OOSBox.Reset();
            }
            else
            {
                OOSBox.SetLimits(OOSLimit.Min, OOSLimit.Max, Global.HomeBaseConfiguration.UnitTOE, false);
                OOSBox.BoxName = Global.LanguageService.Translate.Dialog_AxelCriteriaLabelOutOfSquare;
                OOSBox.Reset();
            }

            // Only the Max of ParallelismLimit is used; its Min has no effect.
            ParallelismBox.SetAbsoluteLimits(ParallelismLimit.Max, Global.HomeBaseConfiguration.UnitTOE, false);
            ParallelismBox.BoxName = Global.LanguageService.Translate.Parallelism;
            ParallelismBox.Reset();

            // Both toe boxes get DbHandler.NoValue for each limit; the left one passes true and
            // the right one false as the last argument.
            LeftToeBox.SetLimits(DbHandler.NoValue, DbHandler.NoValue, Global.HomeBaseConfiguration.UnitTOE, true);
            LeftToeBox.BoxName = Global.LanguageService.Translate.Label_LeftToe;
            LeftToeBox.Reset();

            RightToeBox.SetLimits(DbHandler.NoValue, DbHandler.NoValue, Global.HomeBaseConfiguration.UnitTOE, false);
            RightToeBox.BoxName = Global.LanguageService.Translate.Label_RightToe;
            RightToeBox.Reset();
        }

        #endregion Methods

        #region Eventhandlers

        /// <summary>
        /// When the visibility of the menu changes.
        /// </summary>
        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Skipped in the designer, so Translate's calls into Global run only at run time.
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                // Runs only when the control turns visible, not when it is hidden.
                if ((bool)e.NewValue)
                {
                    this.Translate();
                }
            }
        }

        #endregion Eventhandlers
    }
}
