/*
 * Shows a vertical, scrollable stack of InputLimitsItem rows, one per AxleType, keeping limitItems
 * and the Controls collection in the same order so that one index names the same row in both. Axle
 * types other than 0, 1, 4 and 5 count as eligible for parallelism; Add, Remove and MoveItem pass
 * the parallel flag and the ParallelismMin/Max limits to the last eligible row whenever at least
 * two are present. Row clicks set SelectedLimitsItem, highlight the row and post
 * OnSelectedAxleChanged or OnDeletedAxle to the parent. MoveItem rebuilds every row through Add
 * after merging each row's unsaved limits into its axle type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace CALVENIA.HomeBase.Controls
{
    public class ListBoxLimitInput : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Both events are posted through Parent.BeginInvoke with null as the EventArgs, so
        /// handlers run later on the UI thread and receive e as null.
        /// </summary>
        public event OnSelectedAxleChangedHandler OnSelectedAxleChanged;
        public delegate void OnSelectedAxleChangedHandler(object sender, EventArgs e);
        public event OnDeletedAxleHandler OnDeletedAxle;
        public delegate void OnDeletedAxleHandler(object sender, EventArgs e);

        /// <summary>
        /// Sentinel meaning no value was entered: GetUnsavedValues skips fields holding it, and
        /// Remove resets parallelism limits to it.
        /// </summary>
        private double NoValue = -100000;
        /// <summary>
        /// 0-based index into limitItems; child events carry a 1-based number that the handlers
        /// convert by subtracting one.
        /// </summary>
        private int selectedLimitsItem;
        private List<InputLimitsItem> limitItems;
        /// <summary>
        /// Filled by CountParallelAxles and read only by Remove.
        /// </summary>
        private int countParallelAxles;
        private int lastIndexOfParallelAxle = -1;
        /// <summary>
        /// Scratch list for Add: it is cleared and given the new axle type, then
        /// CheckCurrentListForParallell appends every existing row's type before counting.
        /// </summary>
        private List<AxleType> axleTypes;

        private System.ComponentModel.IContainer components = null;

        public ListBoxLimitInput()
        {
            InitializeComponent();

            limitItems = new List<InputLimitsItem>();
            axleTypes = new List<AxleType>();
        }

        public List<InputLimitsItem> LimitItems
        {
            get { return limitItems; }
        }

        /// <summary>
        /// Chooses the new row's parallel flag, places the row under the last one and wires its
        /// events. Types 0, 1, 4 and 5 never get the flag. For any other type, when the new axle
        /// and the existing rows hold more than one eligible axle, the new row takes the flag over
        /// from the last eligible existing row. Example: with rows of types 0 and 2, adding type 3
        /// counts two eligible axles, so row 1 loses the flag and the new row gets it.
        /// </summary>
        public void Add(AxleType paramAxleType, bool rightSteered)
        {
            InputLimitsItem item = new InputLimitsItem();

            AxleType axleType =null;
            axleType = paramAxleType;
            
            axleTypes.Clear();
            axleTypes.Add(axleType);


            if (axleType.Type == 0 || axleType.Type == 1 || axleType.Type == 5 || axleType.Type == 4)
            {
                item = new InputLimitsItem(axleType, rightSteered, false );
            }
            else if (CheckCurrentListForParallell())
            {

                if (NumberOfParallellAxles >= 2)  
                {
                    int lastParallellAxle = LastParallellAxle();
                    axleType = SwitchParallellAxles(lastParallellAxle, axleType);
                    item = new InputLimitsItem(axleType, rightSteered, true);
                }
                else
                {
                    axleType.IsParallel = true;
                    item = new InputLimitsItem(axleType, rightSteered, true);
                }
            }
            else
            {
                item = new InputLimitsItem(axleType, rightSteered, false);
            }

            Point location;

            // Each row starts where the previous one ends: with rows at Y 0 and 40, each 40 high,
            // the third goes to Y 80. The first row sits at Y 0.
            if (limitItems.Count > 0)
            {
                //Location is the last items location + size.
                location = new Point(0, limitItems[limitItems.Count - 1].Location.Y + limitItems[limitItems.Count - 1].Size.Height);
            }
            else
            {
                location = new Point(0, item.Size.Height * limitItems.Count);
            }

            // Adding to limitItems and Controls together keeps their indexes aligned, which
            // Remove, MoveItem and MarkItem rely on.
            limitItems.Add(item);
            item.Location = location;
            this.Controls.Add(item);

            // The 1-based row number equals the child count after adding, so the third row gets 3;
            // ReArrengeItemsInList and MoveItem adjust it later.
            item.AxleNo = this.Controls.Count;

            item.OnSelectedAxleChanged += new InputLimitsItem.OnSelectedAxleChangedHandler(limitItem_OnSelectedAxleChanged);
            item.OnDeleteInputLimitsItem += new InputLimitsItem.OnDeleteInputLimitsItemHandler(limitItem_OnDeleteInputLimitsItem);
        }


        /// <summary>
        /// Moves the parallel flag from the row at lastParallellAxle onto axleType and returns
        /// axleType. That row's unsaved parallelism limits are copied across only when axleType is
        /// not yet parallel, so an axle that already carries its own limits keeps them.
        /// </summary>
        private AxleType SwitchParallellAxles(int lastParallellAxle, AxleType axleType)
        {
            AxleType lastAxleType = limitItems[lastParallellAxle].UnsavedAngleValues;

            if (axleType.IsParallel == false)
            {
                axleType.ParallelismMin = lastAxleType.ParallelismMin;
                axleType.ParallelismMax = lastAxleType.ParallelismMax;
            }

            limitItems[lastParallellAxle].IsParallel = false;
            axleType.IsParallel = true;

            return axleType;
        }

        /// <summary>
        /// Set by CheckCurrentListForParallell to the eligible count, including the axle being
        /// added.
        /// </summary>
        private int NumberOfParallellAxles { get; set; }

        /// <summary>
        /// Returns true when more than one eligible type is in axleTypes. Each call appends the
        /// rows again without clearing, so a second call during the same Add would count them
        /// twice.
        /// </summary>
        private bool CheckCurrentListForParallell()
        {
            NumberOfParallellAxles = 0;
            foreach (InputLimitsItem inputLimitsItem in limitItems)
            {
                axleTypes.Add(inputLimitsItem.GetAxleType);
            }
            foreach (AxleType axleType in axleTypes)
            {               
                if (axleType.Type != 0 && axleType.Type != 1 && axleType.Type != 5 && axleType.Type != 4)
                {
                    NumberOfParallellAxles++;
                }
            }
            if (NumberOfParallellAxles > 1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the index of the last row whose IsParallel flag is set, or 0 when no row has it.
        /// </summary>
        private int CurrentParallellAxleIndex()
        {
            int lastIndex = 0;
            int index = 0;
            foreach (InputLimitsItem inputLimitsItem in limitItems)
            {
                if (inputLimitsItem.IsParallel)
                {
                    lastIndex = index;
                }
                index++;
            }
            return lastIndex;
        }

        /// <summary>
        /// Returns the index of the last row with an eligible type, judged by type rather than by
        /// the flag. Row 0 is returned both when it is the only eligible row and when no row is
        /// eligible: types 0, 2, 4, 3 give 3, and types 0, 1 give 0.
        /// </summary>
        private int LastParallellAxle()
        {
            int lastIndex = 0;
            AxleType axleType;

            int index = 0;
            foreach (InputLimitsItem inputLimitsItem in limitItems)
            {

                axleType = inputLimitsItem.GetAxleType;

                if (axleType.Type != 0 && axleType.Type != 1 && 
                    axleType.Type != 4 && axleType.Type != 5 && index > lastIndex)
                {
                    lastIndex = index;
                }
                index++;
            }
            return lastIndex;
        }

        /// <summary>
        /// The row is removed before OnDeletedAxle is posted, so the parent sees the updated list.
        /// </summary>
        void limitItem_OnDeleteInputLimitsItem(object sender, EventArgs e)
        {
            SelectedLimitsItem = ((InputLimitsItem.SelectedAxleChangedEventArgs)e).Selected - 1;

            Remove(SelectedLimitsItem);

            this.Parent.BeginInvoke(OnDeletedAxle, this, null);
        }

        void limitItem_OnSelectedAxleChanged(object sender, EventArgs e)
        {
            SelectedLimitsItem = ((InputLimitsItem.SelectedAxleChangedEventArgs)e).Selected - 1;
            // A click on a row whose ControlIsDisabled is true still sets SelectedLimitsItem, but
            // nothing is highlighted and no event is posted.
            if (!limitItems[SelectedLimitsItem].ControlIsDisabled)
                MarkItem();
        }

        /// <summary>
        /// Clears the highlight on every other row (skipped when only one row exists), highlights
        /// the selected row, then posts OnSelectedAxleChanged. Rows are matched by AxleNo - 1, so
        /// AxleNo must stay equal to the row's position plus one.
        /// </summary>
        private void MarkItem()
        {
            foreach (InputLimitsItem item in this.Controls)
            {
                if (SelectedLimitsItem != item.AxleNo - 1 && limitItems.Count > 1)
                {
                    item.BackColor = Color.White;
                    item.BorderStyle = System.Windows.Forms.BorderStyle.None;
                }
            }
            limitItems[SelectedLimitsItem].BackColor = SystemColors.Highlight;
            limitItems[SelectedLimitsItem].BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            
            this.Parent.BeginInvoke(OnSelectedAxleChanged, this, null);
        }

        /// <summary>
        /// The setter checks no bounds; MoveItem and MarkItem index limitItems with this value.
        /// </summary>
        public int SelectedLimitsItem
        {
            get { return selectedLimitsItem; }
            set { selectedLimitsItem = value; }
        }

        /// <summary>
        /// Deletes the row at position from both collections. If the removed row was parallel and
        /// at least two eligible rows remain, its parallelism limits move to the last eligible row
        /// and are set to NoValue on the removed axle.
        /// </summary>
        public void Remove(int position)
        {
            InputLimitsItem inputLimitsItem = limitItems[position];
            this.Controls.RemoveAt(position);
            limitItems.RemoveAt(position);

            CountParallelAxles();
            int lastParallellAxle = LastParallellAxle();

            if (inputLimitsItem.IsParallel && countParallelAxles > 1)
            {

                AxleType previusAxleType = inputLimitsItem.GetAxleType;
                AxleType axleType = null;
                axleType = limitItems[lastParallellAxle].GetAxleType;
                axleType.ParallelismMin = previusAxleType.ParallelismMin;
                axleType.ParallelismMax = previusAxleType.ParallelismMax;
                previusAxleType.ParallelismMin = NoValue;
                previusAxleType.ParallelismMax = NoValue;
                limitItems[lastParallellAxle].SetAxleType(axleType);
                limitItems[lastParallellAxle].IsParallel = true;
            }
            // With fewer than two eligible rows left, the row found by LastParallellAxle (row 0
            // when none is eligible) loses the flag and its parallelism limits return to NoValue.
            // Rows below the removed one are then shifted up.
            if (countParallelAxles < 2 && limitItems.Count > 0)
            {
                limitItems[lastParallellAxle].IsParallel = false;
                limitItems[lastParallellAxle].GetAxleType.ParallelismMin = NoValue;
                limitItems[lastParallellAxle].GetAxleType.ParallelismMax = NoValue;
            }

            ReArrengeItemsInList(position);
        }

        private void CountParallelAxles()
        {
            countParallelAxles = 0;
            foreach (InputLimitsItem inputLimitsItem in limitItems)
            {
                if (inputLimitsItem.GetAxleType.Type != 0 && 
                    inputLimitsItem.GetAxleType.Type != 1 && 
                    inputLimitsItem.GetAxleType.Type != 4 && 
                    inputLimitsItem.GetAxleType.Type != 5)
                {
                    countParallelAxles++;
                }
            }
        }

        /// <summary>
        /// Moves every row from position onward up by its own height and lowers its AxleNo by one.
        /// A parallel row moves 26 pixels less: one 78 high at Y 156 goes to 156 - 78 + 26 = 104.
        /// </summary>
        private void ReArrengeItemsInList(int position)
        {
            for (int i = position; i < limitItems.Count; i++)
            {
                int locationAdjustment = 0;
                if (limitItems[i].IsParallel)
                {
                    locationAdjustment = 26;
                }

                Point location = new Point(0, limitItems[i].Location.Y - limitItems[i].Size.Height + locationAdjustment);
                limitItems[i].Location = location;
                limitItems[i].AxleNo--;
            }
        }

        /// <summary>
        /// Swaps the selected row with its neighbour for "up" or "down", and SelectedLimitsItem
        /// follows the moved row; any other string swaps nothing. The neighbour's Location is set
        /// through Controls at the same index, which works because Controls keeps the old order
        /// until the rebuild below.
        /// </summary>
        public void MoveItem(string direction)
        {
            List<InputLimitsItem> listOfLimitItems = new List<InputLimitsItem>();
            AxleType axleTypeDown = new AxleType();
            AxleType axleTypeUp = new AxleType();

            if (direction == "up")
            {
                // "up" does nothing on the first row, and "down" does nothing on the last row.
                if (SelectedLimitsItem - 1 < 0 || SelectedLimitsItem > limitItems.Count - 1)
                    return;
                
                InputLimitsItem swapUp = limitItems[SelectedLimitsItem];
                Point pointUp = limitItems[SelectedLimitsItem].Location;
                Point pointDown = limitItems[SelectedLimitsItem - 1].Location;                

                limitItems[SelectedLimitsItem] = limitItems[SelectedLimitsItem - 1];
               
                this.Controls[SelectedLimitsItem - 1].Location = pointUp;
                limitItems[(SelectedLimitsItem - 1)].AxleNo++;
                limitItems[(SelectedLimitsItem - 1)] = swapUp;
                swapUp.Location = pointDown;
                swapUp.AxleNo--;

                SelectedLimitsItem -= 1;
            }
                       
            if (direction == "down")
            {
                if (SelectedLimitsItem + 1 > limitItems.Count - 1)
                    return;
                InputLimitsItem swapDown = limitItems[SelectedLimitsItem];
                Point pointUp = limitItems[SelectedLimitsItem].Location;
                Point pointDown = limitItems[SelectedLimitsItem+1].Location;

                limitItems[SelectedLimitsItem] = limitItems[SelectedLimitsItem + 1];
                
                this.Controls[(SelectedLimitsItem+1)].Location = pointUp;
                limitItems[SelectedLimitsItem + 1].AxleNo--;
                limitItems[SelectedLimitsItem + 1] = swapDown;
                swapDown.Location = pointDown;
                swapDown.AxleNo++;
                
                SelectedLimitsItem += 1;
            }

            int currentParallellAxleIndex = CurrentParallellAxleIndex();
            AxleType parallellAT = null;
            
            // A fresh AxleType goes to SwitchParallellAxles, which clears the flag on the last
            // flagged row and copies that row's limits into it unless it is already parallel. For
            // "down" this happens when the row that moved up is parallel; for "up", when the
            // selected row is. The limits are then stored on the selected row as parallellAT.
            if (direction == "down")
            {
                if (limitItems[SelectedLimitsItem - 1].IsParallel)
                {
                    axleTypeDown = SwitchParallellAxles(currentParallellAxleIndex, axleTypeDown);
                    parallellAT = limitItems[SelectedLimitsItem].UnsavedAngleValues;
                    parallellAT.ParallelismMin = axleTypeDown.ParallelismMin;
                    parallellAT.ParallelismMax = axleTypeDown.ParallelismMax;
                    parallellAT.IsParallel = true;
                    limitItems[SelectedLimitsItem].SetAxleType(parallellAT);
                }
            }
            else if (direction == "up")
            {
                if (limitItems[SelectedLimitsItem].IsParallel)
                {
                    axleTypeUp = SwitchParallellAxles(currentParallellAxleIndex, axleTypeUp);

                    parallellAT = limitItems[SelectedLimitsItem].UnsavedAngleValues;
                    parallellAT.ParallelismMin = axleTypeUp.ParallelismMin;
                    parallellAT.ParallelismMax = axleTypeUp.ParallelismMax;
                    parallellAT.IsParallel = true;
                    limitItems[SelectedLimitsItem].SetAxleType(parallellAT);
                }
            }
            
            //Clear controls and limitItems
            foreach (InputLimitsItem inputLimitsItem in limitItems)
            {
                listOfLimitItems.Add(inputLimitsItem);
            }

            // The copy keeps the rows while both collections are emptied.
            limitItems.Clear();
            this.Controls.Clear();
                     
            foreach (InputLimitsItem inputLimitsItem in listOfLimitItems)
            {
                // Each row is re-added through Add as a new InputLimitsItem with its unsaved
                // limits merged in, so positions, AxleNo, event wiring and the parallel flag are
                // all recomputed from the top.
                AxleType axleType = GetUnsavedValues(inputLimitsItem);
                inputLimitsItem.SetAxleType(axleType);
                this.Add(axleType, inputLimitsItem.RightSteered);
            }
                        
            // Add leaves the flag on the last eligible row; the limits held in parallellAT are
            // written there so they survive the move.
            lastIndexOfParallelAxle = LastParallellAxle();
            
            if (parallellAT != null)
            {
                AxleType axleType2 = limitItems[lastIndexOfParallelAxle].UnsavedAngleValues;

                axleType2.ParallelismMin = parallellAT.ParallelismMin;
                axleType2.ParallelismMax = parallellAT.ParallelismMax;
                limitItems[lastIndexOfParallelAxle].SetAxleType(axleType2);
            }

            // Highlights the selected row at its new index and notifies the parent.
            MarkItem();
        }

        /// <summary>
        /// Overlays each of the ten limits from UnsavedAngleValues onto the object from
        /// GetAxleType, skipping any that hold NoValue. Example: an unsaved CamberLeftMin of -1.5
        /// and a CamberLeftMax of -100000 give CamberLeftMin -1.5, while CamberLeftMax stays as
        /// GetAxleType had it.
        /// </summary>
        private AxleType GetUnsavedValues(InputLimitsItem inputLimitsItem)
        {
            AxleType unsavedAxleType = inputLimitsItem.GetAxleType;
            AxleType savedAxleType = inputLimitsItem.UnsavedAngleValues;

            if (savedAxleType.OutOfSquareMin != NoValue)
            {
                unsavedAxleType.OutOfSquareMin = savedAxleType.OutOfSquareMin;
            }
            if (savedAxleType.OutOfSquareMax != NoValue)
            {
                unsavedAxleType.OutOfSquareMax = savedAxleType.OutOfSquareMax;
            }
            if (savedAxleType.CamberLeftMin != NoValue)
            {
                unsavedAxleType.CamberLeftMin = savedAxleType.CamberLeftMin;
            }
            if (savedAxleType.CamberLeftMax != NoValue)
            {
                unsavedAxleType.CamberLeftMax = savedAxleType.CamberLeftMax;
            }
            if (savedAxleType.CamberRightMin != NoValue)
            {
                unsavedAxleType.CamberRightMin = savedAxleType.CamberRightMin;
            }
            if (savedAxleType.CamberRightMax != NoValue)
            {
                unsavedAxleType.CamberRightMax = savedAxleType.CamberRightMax;
            }
            if (savedAxleType.ParallelismMin != NoValue)
            {
                unsavedAxleType.ParallelismMin = savedAxleType.ParallelismMin;
            }
            if (savedAxleType.ParallelismMax != NoValue)
            {
                unsavedAxleType.ParallelismMax = savedAxleType.ParallelismMax;
            }
            if (savedAxleType.TotalToeMin != NoValue)
            {
                unsavedAxleType.TotalToeMin = savedAxleType.TotalToeMin;
            }
            if (savedAxleType.TotalToeMax != NoValue)
            {
                unsavedAxleType.TotalToeMax = savedAxleType.TotalToeMax;
            }

            return unsavedAxleType;
        }

        /// <summary>
        /// Returns the row's SaveAxleType() result, or null when that result is null.
        /// </summary>
        public AxleType GetAxleType(int position)
        {
            if (limitItems[position].SaveAxleType() != null)
            {
                return limitItems[position].SaveAxleType();
            }
            return null;
        }

        /// <summary>
        /// Empties both collections but leaves SelectedLimitsItem unchanged.
        /// </summary>
        public void Clear()
        {
            this.Controls.Clear();
            limitItems.Clear();
        }

        /// <summary>
        /// Counts the child controls, which equals limitItems.Count while rows are added and
        /// removed only through this class.
        /// </summary>
        public int Count
        {
            get { return this.Controls.Count; }
        }

        public void DisableItems()
        {
            foreach (InputLimitsItem item in this.Controls)
            {
                item.DisableControls();
            }
        }

        /// <summary>
        /// Builds a new list on each access, holding every row's axle type with its unsaved limits
        /// merged, in display order.
        /// </summary>
        public List<AxleType> GetLimitItems
        {
            get 
            {
                List<AxleType> axleTypes = new List<AxleType>();
                foreach (InputLimitsItem inputLimitsItem in limitItems)
                {
                    axleTypes.Add(GetUnsavedValues(inputLimitsItem));
                }
                return axleTypes;                 
            }
        }

        /// <summary>
        /// Clears highlighting only; SelectedLimitsItem is kept and no event is posted.
        /// </summary>
        public void UnSelectAll()
        {
            foreach (InputLimitsItem inputLimitsItem in limitItems)
            {
                inputLimitsItem.BorderStyle = System.Windows.Forms.BorderStyle.None;
                inputLimitsItem.BackColor = Color.White;
            }
        }        

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// AutoScroll lets rows stacked past the control's 517-pixel height scroll into view.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ListBoxLimitInput
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Margin = new System.Windows.Forms.Padding(3, 3, 3, 8);
            this.Name = "ListBoxLimitInput";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.Size = new System.Drawing.Size(335, 517);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
