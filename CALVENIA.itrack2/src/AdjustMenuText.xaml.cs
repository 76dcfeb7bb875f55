/*
 * Shows wheel alignment readings (left, right and total toe, left and right camber, and a derived
 * out-of-square value) in labelled value boxes. A caller assigns the public angle fields and
 * limits, then calls Translate to set each box's limits and caption and UpdateValues to push the
 * current numbers. UpdateSteeringBox and UpdateStraightAhead change what the out-of-square box is
 * captioned as and, for the steering box case, which value it shows. Toe values are formatted with
 * the configured toe unit and camber values with the camber unit.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using CALVENIA.itrack2.Interfaces;
using CALVENIA.itrack2.Persistance;

namespace CALVENIA.itrack2
{
    public partial class AdjustMenuText : UserControl, IView
    {
        /// <summary>
        /// Angles start as NaN. Any comparison with NaN is false, so UpdateValues treats an
        /// unassigned toe like a missing one and shows DbHandler.NoValue in the out-of-square box.
        /// </summary>
        public double LeftToe = Double.NaN;
        public double RightToe = Double.NaN;
        public double LeftCamber = Double.NaN;
        public double RightCamber = Double.NaN;
        public double TotalToe = Double.NaN;
        /// <summary>
        /// The steering box flag takes precedence over the straight-ahead flag in
        /// TranslateOOSnSteeringbox. It changes the displayed value only when the current order
        /// detail is single-sided steerbox.
        /// </summary>
        private bool _SteeringBoxInsteadOfOOS = false;
        private bool _StraightAheadInsteadOfOOS = false;

        /// <summary>
        /// These limits are read only by Translate and TranslateOOSnSteeringbox, so changing them
        /// takes effect only on the next Translate or flag update.
        /// </summary>
        public CALVENIA.itrack2.AdjustMenu.Limit TotalToeLimit = new CALVENIA.itrack2.AdjustMenu.Limit();
        public CALVENIA.itrack2.AdjustMenu.Limit OOSLimit = new CALVENIA.itrack2.AdjustMenu.Limit();
        public CALVENIA.itrack2.AdjustMenu.Limit LeftCamberLimit = new CALVENIA.itrack2.AdjustMenu.Limit();
        public CALVENIA.itrack2.AdjustMenu.Limit RightCamberLimit = new CALVENIA.itrack2.AdjustMenu.Limit();

        public AdjustMenuText()
        {
            InitializeComponent();
        }

        public void UpdateValues()
        {
            this.LeftToeBox.SetValue(Math.Angle.Format(LeftToe, Global.HomeBaseConfiguration.UnitTOE), LeftToe);
            this.RightToeBox.SetValue(Math.Angle.Format(RightToe, Global.HomeBaseConfiguration.UnitTOE), RightToe);
            this.TotalToeBox.SetValue(Math.Angle.Format(TotalToe, Global.HomeBaseConfiguration.UnitTOE), TotalToe);
            // Both toes must exceed DbHandler.NoValue before a derived value is shown. The
            // non-short-circuit & evaluates both comparisons, which has no effect on the result
            // here.
            if (LeftToe > DbHandler.NoValue & RightToe > DbHandler.NoValue)
            {
                if (this._SteeringBoxInsteadOfOOS == true && CALVENIA.itrack2.Persistance.DbHandler.Instance.CurrentOrderDetail.SinglesidedSteerbox)
                {
                    string tmpSteerBoxValue = "";
                    double tmpSteerBoxToe = 0;                    
                    // For a right-hand drive order the steering box reads the right wheel's toe;
                    // otherwise it reads the left wheel's toe. Neither toe is halved in this case.
                    if (Persistance.DbHandler.Instance.IsRightHandDrive())
                    {
                        tmpSteerBoxValue = CALVENIA.Math.Angle.Format(RightToe, Global.HomeBaseConfiguration.UnitTOE);
                        tmpSteerBoxToe = RightToe;
                    }
                    else
                    {
                        tmpSteerBoxValue = CALVENIA.Math.Angle.Format(LeftToe, Global.HomeBaseConfiguration.UnitTOE);
                        tmpSteerBoxToe = LeftToe;
                    }
                    this.OOSBox.SetValue(tmpSteerBoxValue, tmpSteerBoxToe);
                }
                else
                {
                    // Out-of-square is half the toe difference. For example, with RightToe 0.30
                    // and LeftToe 0.10 it shows 0.10. Each SetValue call receives both the
                    // formatted text and the raw number.
                    this.OOSBox.SetValue(CALVENIA.Math.Angle.Format((RightToe - LeftToe) / 2, Global.HomeBaseConfiguration.UnitTOE), (RightToe - LeftToe) / 2);
                }
            }
            else
            {
                this.OOSBox.SetValue(CALVENIA.Math.Angle.Format(DbHandler.NoValue, Global.HomeBaseConfiguration.UnitTOE), DbHandler.NoValue);
            }
            this.LeftCamberBox.SetValue(Math.Angle.Format(LeftCamber, Global.HomeBaseConfiguration.UnitCamber), LeftCamber);
            this.RightCamberBox.SetValue(Math.Angle.Format(RightCamber, Global.HomeBaseConfiguration.UnitCamber), RightCamber);
        }

        /// <summary>
        /// Changing a flag only re-captions the out-of-square box and resets it. Call UpdateValues
        /// afterwards so the steering box value replaces the out-of-square value.
        /// </summary>
        public void UpdateSteeringBox(bool value)
        {
            this._SteeringBoxInsteadOfOOS = value;
            this.TranslateOOSnSteeringbox();   
        }

        public void UpdateStraightAhead(bool value)
        {
            this._StraightAheadInsteadOfOOS = value;
            this.TranslateOOSnSteeringbox();
        }

        public void Activate()
        {
        }

        /// <summary>
        /// Each branch applies the same OOSLimit and differs only in its caption and the extra true
        /// argument in the straight-ahead case. Limits and caption are set before Reset.
        /// </summary>
        private void TranslateOOSnSteeringbox()
        {
            if (_SteeringBoxInsteadOfOOS)
            {
                this.OOSBox.SetLimits(this.OOSLimit.Min, this.OOSLimit.Max, Global.HomeBaseConfiguration.UnitTOE);
                this.OOSBox.BoxName = Global.LanguageService.Translate.Label_SteeringBox;
                OOSBox.Reset();
            }
            else if (_StraightAheadInsteadOfOOS)
            {
                this.OOSBox.SetLimits(this.OOSLimit.Min, this.OOSLimit.Max, Global.HomeBaseConfiguration.UnitTOE, true);
                this.OOSBox.BoxName = Global.LanguageService.Translate.Label_StraightAhead;
                OOSBox.Reset();
            }
            else
            {
                this.OOSBox.SetLimits(this.OOSLimit.Min, this.OOSLimit.Max, Global.HomeBaseConfiguration.UnitTOE);
                this.OOSBox.BoxName = Global.LanguageService.Translate.Dialog_AxelCriteriaLabelOutOfSquare;
                OOSBox.Reset();
            }
        }

        /// <summary>
        /// Must run after the limit fields are assigned. The camber boxes use the camber unit; all
        /// other boxes use the toe unit.
        /// </summary>
        public void Translate()
        {
            this.TotalToeBox.SetLimits(this.TotalToeLimit.Min, this.TotalToeLimit.Max, Global.HomeBaseConfiguration.UnitTOE, true);
            this.TotalToeBox.BoxName = Global.LanguageService.Translate.Dialog_AxelCriteriaLabelTotalToe + " " + CALVENIA.Math.Angle.GetAngleUnitLabel(Global.HomeBaseConfiguration.UnitTOE, true);
            TotalToeBox.Reset();
            // The out-of-square caption comes from the flag state and has no unit suffix, unlike
            // the other boxes.
            TranslateOOSnSteeringbox();

            this.LeftCamberBox.SetLimits(this.LeftCamberLimit.Min, this.LeftCamberLimit.Max, Global.HomeBaseConfiguration.UnitCamber);
            this.LeftCamberBox.BoxName = Global.LanguageService.Translate.Label_LeftCamber + " " + CALVENIA.Math.Angle.GetAngleUnitLabel(Global.HomeBaseConfiguration.UnitCamber, true);
            this.LeftCamberBox.Reset();

            this.RightCamberBox.SetLimits(this.RightCamberLimit.Min, this.RightCamberLimit.Max, Global.HomeBaseConfiguration.UnitCamber, true);
            this.RightCamberBox.BoxName = Global.LanguageService.Translate.Label_RightCamber + " " + CALVENIA.Math.Angle.GetAngleUnitLabel(Global.HomeBaseConfiguration.UnitCamber, true);
            this.RightCamberBox.Reset();

            // The individual toe boxes have no criteria of their own, so both bounds are set to
            // DbHandler.NoValue.
            this.LeftToeBox.SetLimits(DbHandler.NoValue, DbHandler.NoValue, Global.HomeBaseConfiguration.UnitTOE, true);
            this.LeftToeBox.BoxName = Global.LanguageService.Translate.Label_LeftToe + " " + CALVENIA.Math.Angle.GetAngleUnitLabel(Global.HomeBaseConfiguration.UnitTOE, true);
            this.LeftToeBox.Reset();

            this.RightToeBox.SetLimits(DbHandler.NoValue, DbHandler.NoValue, Global.HomeBaseConfiguration.UnitTOE);
            this.RightToeBox.BoxName = Global.LanguageService.Translate.Label_RightToe + " " + CALVENIA.Math.Angle.GetAngleUnitLabel(Global.HomeBaseConfiguration.UnitTOE, true);
            this.RightToeBox.Reset();
        }
    }
}
