namespace CALVENIA.HomeBase
{
    using CALVENIA.HomeBase.Controls;
    using System.Windows.Forms;

    public class FormBaseCriteria : FormBase
    {
        /// <summary>
        /// Stays null until a caller assigns AxleItem; the setter stores the reference as given,
        /// without copying or checking it.
        /// </summary>
        private AxleItem _currentAxleItem;

        public FormBaseCriteria()
        {
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            base.SuspendLayout();
            base.ClientSize = new System.Drawing.Size(0x121, 0x107);
            base.Name = "FormBaseCriteria";
            this.Text = "FormBaseCriteria";
            base.ResumeLayout(false);
        }

        public AxleItem AxleItem
        {
            get
            {
                return this._currentAxleItem;
            }
            set
            {
                this._currentAxleItem = value;
            }
        }

        /// <summary>
        /// Each AxleData instance builds its own three criteria objects when it is constructed, so
        /// two instances never share them unless a setter assigns the same object to both.
        /// </summary>
        public class AxleData
        {
            private CALVENIA.HomeBase.cs.AxleCriteria _axleCriteria = new CALVENIA.HomeBase.cs.AxleCriteria(0, 0, "", "", "", "", 0, 0, false, 0.0, -100000.0, -100000.0, -100000.0, -100000.0, -100000.0, -100000.0, -100000.0, -100000.0, -100000.0, -100000.0, -100000.0, -100000.0, -100000.0, -100000.0, -100000.0, -100000.0, -100000.0, -100000.0, -100000.0, -100000.0, false, -100000.0, -100000.0);
            private CALVENIA.HomeBase.cs.WheelCriteria _wheelCriteriaLeft = new CALVENIA.HomeBase.cs.WheelCriteria(0, "", "", 0, false, -100000.0, -100000.0, -100000.0, -100000.0, -100000.0, -100000.0, -100000.0, -100000.0, -100000.0, -100000.0, -100000.0, -100000.0, -100000.0, -100000.0, -100000.0, -100000.0);
            /// <summary>
            /// The only difference from the left wheel's arguments is the fifth argument, which is
            /// true here and false there.
            /// </summary>
            private CALVENIA.HomeBase.cs.WheelCriteria _wheelCriteriaRight = new CALVENIA.HomeBase.cs.WheelCriteria(0, "", "", 0, true, -100000.0, -100000.0, -100000.0, -100000.0, -100000.0, -100000.0, -100000.0, -100000.0, -100000.0, -100000.0, -100000.0, -100000.0, -100000.0, -100000.0, -100000.0, -100000.0);

            public CALVENIA.HomeBase.cs.AxleCriteria AxleCriteria
            {
                get
                {
                    return this._axleCriteria;
                }
                set
                {
                    // Replaces the whole criteria object; a null value is accepted and stored as
                    // is.
                    this._axleCriteria = value;
                }
            }

            public CALVENIA.HomeBase.cs.WheelCriteria WheelCriteriaLeft
            {
                get
                {
                    return this._wheelCriteriaLeft;
                }
                set
                {
                    this._wheelCriteriaLeft = value;
                }
            }

            public CALVENIA.HomeBase.cs.WheelCriteria WheelCriteriaRight
            {
                get
                {
                    return this._wheelCriteriaRight;
                }
                set
                {
                    this._wheelCriteriaRight = value;
                }
            }
        }
    }
}
