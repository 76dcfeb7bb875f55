/*
 * Keeps a list of integer axle type codes and shows one value-display axle control per code in a
 * panel. Assigning Axles copies the codes and rebuilds the panel through UpdateList, and each
 * rebuilt axle is marked driven. The setter methods address an axle by a 1-based number, which
 * they turn into a panel child index. Each one returns without change when the panel is empty or
 * the number is past the last child, and otherwise passes the value, the before flag and any unit
 * or color to that axle.
 */
using System.Collections.Generic;
using System.ComponentModel;
using VectorAxle;

namespace VectorAxleList
{
    public partial class AxleListWithValues
    {
        private readonly List<int> _axles = new List<int>();
        /// <summary>
        /// The getter returns the internal list itself, so changing it in place has no effect on
        /// the panel until UpdateList is called.
        /// </summary>
        public List<int> Axles
        {
            get { return _axles; }
            set
            {
                // The values are copied, so later changes to the caller's list are not shown.
                _axles.Clear();
                foreach (var v in value)
                {
                    _axles.Add(v);
                }
                UpdateList();
            }
        }

        public AxleListWithValues()
        {
            InitializeComponent();
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                UpdateList();
            }
            // When the control is built, the code list is empty, so this leaves an empty panel.
            UpdateList();
        }

        public void UpdateList()
        {
            listPanel.Children.Clear();
            foreach (int type in _axles)
            {
                // Every axle is added as driven with no right steer. Per-axle steering is changed
                // afterwards through SetRightSteer.
                Add(type, true, false);
            }
        }

        public void Add(int type, bool driven, bool RightSteer = false)
        {
            var axle = new AxleWithValues(type);
            axle.Driven = driven;

            listPanel.Children.Add(axle);
            if (RightSteer)
            {
                // Steering is applied only after the control is in the panel, and only when
                // RightSteer is true.
                axle.SetRightSteer(RightSteer);
            }
        }
        public void Add(int type, bool driven, System.Windows.Media.Color textColor, bool RightSteer = false)
        {
            var axle = new AxleWithValues(type);

            listPanel.Children.Add(axle);

            if (RightSteer)
            {
                axle.SetRightSteer(RightSteer);
            }
        }
        public void SetRightSteer(int axleNr, bool RightSteer)
        {
            if (listPanel.Children.Count == 0)
                return;

            // axleNr is 1-based, so axleNr 3 reads child 2. A number greater than the child count
            // is ignored. Callers must pass at least 1, because this check does not cover smaller
            // values.
            if (axleNr - 1 < listPanel.Children.Count)
            {
                ((AxleWithValues)listPanel.Children[axleNr - 1]).SetRightSteer(RightSteer);
            }
        }

        public void SetLeftToe(bool before, int axleNr, CALVENIA.Math.AngleUnit unit, double value)
        {
            if (listPanel.Children.Count == 0)
                return;
            if (axleNr - 1 < listPanel.Children.Count)
            {
                ((AxleWithValues)listPanel.Children[axleNr - 1]).SetLeftToe(before, value, unit);
            }
        }
        public void SetRightToe(bool before, int axleNr, CALVENIA.Math.AngleUnit unit, double value)
        {
            if (listPanel.Children.Count == 0)
                return;
            if (axleNr - 1 < listPanel.Children.Count)
            {
                ((AxleWithValues)listPanel.Children[axleNr - 1]).SetRightToe(before, value, unit);
            }
        }
        /// <summary>
        /// This overload passes no unit, unlike the other setters.
        /// </summary>
        public void SetTotalToe(bool before, int axleNr, double value)
        {
            if (listPanel.Children.Count == 0)
                return;
            if (axleNr - 1 < listPanel.Children.Count)
            {
                ((AxleWithValues)listPanel.Children[axleNr - 1]).SetTotalToe(before, value);
            }
        }
        public void SetOutOfSquare(bool before, int axleNr, CALVENIA.Math.AngleUnit unit, double value)
        {
            if (listPanel.Children.Count == 0)
                return;
            if (axleNr - 1 < listPanel.Children.Count)
            {
                ((AxleWithValues)listPanel.Children[axleNr - 1]).SetOutOfSquare(before, value, unit);
            }
        }
        /// <summary>
        /// These overloads put the value before the unit and also pass a text color through to the
        /// axle.
        /// </summary>
        public void SetLeftToe(bool before, int axleNr, double value, CALVENIA.Math.AngleUnit unit, System.Windows.Media.Color textColor)
        {
            if (listPanel.Children.Count == 0)
                return;
            if (axleNr - 1 < listPanel.Children.Count)
            {
                ((AxleWithValues)listPanel.Children[axleNr - 1]).SetLeftToe(before, value, unit, textColor);
            }
        }
        public void SetRightToe(bool before, int axleNr, double value, CALVENIA.Math.AngleUnit unit, System.Windows.Media.Color textColor)
        {
            if (listPanel.Children.Count == 0)
                return;
            if (axleNr - 1 < listPanel.Children.Count)
            {
                ((AxleWithValues)listPanel.Children[axleNr - 1]).SetRightToe(before, value, unit, textColor);
            }
        }
        public void SetTotalToe(bool before, int axleNr, double value, CALVENIA.Math.AngleUnit unit, System.Windows.Media.Color textColor)
        {
            if (listPanel.Children.Count == 0)
                return;
            if (axleNr - 1 < listPanel.Children.Count)
            {
                ((AxleWithValues)listPanel.Children[axleNr - 1]).SetTotalToe(before, value, unit, textColor);
            }
        }
        public void SetOutOfSquare(bool before, int axleNr, double value, CALVENIA.Math.AngleUnit unit, System.Windows.Media.Color textColor)
        {
            if (listPanel.Children.Count == 0)
                return;
            if (axleNr - 1 < listPanel.Children.Count)
            {
                ((AxleWithValues)listPanel.Children[axleNr - 1]).SetOutOfSquare(before, value, unit, textColor);
            }
        }
    }
}
