/*
 * A WPF user control that pairs an axle diagram with a limits panel. Assigning AxleType chooses
 * which diagram control fills AxleBox and turns Limits' steering-box and out-of-square flags on or
 * off for that axle kind. SetValues copies each min/max pair and its unit from an AxleClass into
 * the matching setter on Limits. Driven must be set before AxleType, because only the setter reads
 * it.
 */
using System.Windows;
using System.Windows.Controls;
using CALVENIA.HomeBase.cs;

namespace VectorAxle
{
    /// <summary>
    /// Interaction logic for AxleWithLimits.xaml
    /// </summary>
    public partial class AxleWithLimits : UserControl
    {
       
        /// <summary>
        /// Read only when AxleType is assigned 2, so changing it afterwards does not swap the
        /// diagram until AxleType is assigned again.
        /// </summary>
        public bool Driven;
        
        public AxleWithLimits()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The initial 0 does not run the setter, so AxleBox gets no child from this code until
        /// AxleType is assigned.
        /// </summary>
        private int _type = 0;
        /// <summary>
        /// Each assignment builds a new diagram control, even when the value is unchanged. Types 0,
        /// 4 and 5 turn SteeringBox on and OutOfSq off, type 1 turns both off, and every other type
        /// turns SteeringBox off and OutOfSq on.
        /// </summary>
        public int AxleType { get { return _type;}
            set {
                _type = value;
                
                if (_type == 0)
                {

                    AxleBox.Child = new Steering();
                    Limits.SteeringBox = true;
                    Limits.OutOfSq = false;
                }
                else if (_type == 1)
                {
                    AxleBox.Child= new OtherSteering();
                    Limits.SteeringBox = false;
                    Limits.OutOfSq = false;
                }
                else if (_type == 2)
                {
                    Limits.SteeringBox = false;
                    Limits.OutOfSq = true;
                    // For example, with Driven true, assigning 2 shows NonSteeringDr; with Driven
                    // false it shows NonSteering.
                    if (Driven)
                        AxleBox.Child = new NonSteeringDr();
                    else
                        AxleBox.Child = new NonSteering();
                }
                else if (_type == 3)
                {
                    Limits.SteeringBox = false;
                    Limits.OutOfSq = true;
                    AxleBox.Child= new TAG();
                }
                else if (_type == 4)
                {
                   
                    AxleBox.Child = new IndependentSteering();
                    Limits.SteeringBox = true;
                    Limits.OutOfSq = false;
                }
                else if (_type == 5)
                {
                    AxleBox.Child = new IndependentSecondarySteering();
                    Limits.SteeringBox = true;
                    Limits.OutOfSq = false;
                }
                else if(_type==6)
                {
                    AxleBox.Child= new IndependentNonSteering();
                    Limits.SteeringBox = false;
                    Limits.OutOfSq = true;
                }
                else if(_type == 9)
                {
                    Limits.SteeringBox = false;
                    Limits.OutOfSq = true;
                    AxleBox.Child = new NonSteeringSingleWheel();
                }
                else if(_type == 10)
                {
                    AxleBox.Child = new NonSteeringSingleWheelDriven();
                    Limits.SteeringBox = false;
                    Limits.OutOfSq = true;
                }
                else
                {
                    // Reached by 7, 8, negative values and anything above 10, all of which show
                    // the driven non-steering diagram.
                    Limits.SteeringBox = false;
                    Limits.OutOfSq = true;
                    AxleBox.Child = new NonSteeringDr();
                }
            }
        }

        public void SetValues(AxleClass axle)
        {
            // Total toe, out-of-square, steering box and parallelism all take their unit from
            // ToeUnit.
            Limits.SetTotalToe(axle.TotalToeMin,axle.TotalToeMax, axle.ToeUnit);
            Limits.SetOutOfSq(axle.OutOfSquareMin, axle.OutOfSquareMax,axle.ToeUnit);
            Limits.SetSteeringBox(axle.ToeCenterPointMin, axle.ToeCenterPointMax, axle.ToeUnit);
            Limits.SetParallelism(axle.ParallelismMin, axle.ParallelismMax, axle.ToeUnit);
            Limits.SetLeftCamber(axle.CamberLeftMin, axle.CamberLeftMax, axle.CamberUnit);
            Limits.SetRightCamber(axle.CamberRightMin, axle.CamberRightMax, axle.CamberUnit);
            Limits.SetLeftCaster(axle.CasterLeftMin, axle.CasterLeftMax, axle.CasterUnit);
            Limits.SetRightCaster(axle.CasterRightMin, axle.CasterRightMax, axle.CasterUnit);
            Limits.SetLeftKPI(axle.KPILeftMin, axle.KPILeftMax, axle.KPIUnit);
            Limits.SetRightKPI(axle.KPIRightMin, axle.KPIRightMax, axle.KPIUnit);
            Limits.SetLeftMaxTurn(axle.MaxTurnLeftMin, axle.MaxTurnLeftMax, axle.MaxTurnUnit);
            Limits.SetRightMaxTurn(axle.MaxTurnRightMin, axle.MaxTurnRightMax, axle.MaxTurnUnit);
            Limits.SetLeftTOOT(axle.TOOTLeft20Min, axle.TOOTLeft20Max, axle.TOOTUnit);
            Limits.SetRightTOOT(axle.TOOTRight20Min, axle.TOOTRight20Max, axle.TOOTUnit);
        }
    }
}
