/*
 * Shows a row of axle controls in a panel, grouped into numbered frames, and lets the user select
 * them by click or by index. Add and RemoveAxle change the panel, then call UpdateFrameDividers,
 * which rebuilds the panel in frame order with divider elements around each frame. Because of that
 * rebuild, an axle index means its position among only the Axle children in the current panel
 * order. Selection, reference marking and removal all use that index, so the order of adds and
 * removes changes what each index points to.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Controls;
using System.Windows.Media;
using VectorAxle;
using EnumAxleType = VectorAxle.Axle.EnumAxleType;
namespace VectorAxleList
{
    public partial class AxleList
    {
        /// <summary>
        /// When true, clicks toggle axles in and out of SelectedAxles; when false, a click or
        /// SelectAxle shows the border on one axle only and sets SelectedAxle.
        /// </summary>
        public bool MultiSelect = false;
        /// <summary>
        /// Holds panel-order axle indices and is used only in multi-select mode.
        /// </summary>
        public List<int> SelectedAxles { get; } = new List<int>();
        public List<Axle> Axles
        {
            // ToList builds a new list on each get and skips the divider elements, so changing the
            // returned list does not change the panel.
            get { return listPanel.Children.OfType<Axle>().ToList(); }
        }

        private bool _showFrameDividers = true;

        public AxleList()
        {
            InitializeComponent();
            // Passed to every ShowBorder call made by selection.
            AnimateBorder = true;
        }

        /// <summary>
        /// Gets or sets the showFrameDividers
        /// </summary>
        public bool ShowFrameDividers
        {
            get { return _showFrameDividers; }
            set
            {
                // Returning early avoids clearing and rebuilding the panel when the value does not
                // change.
                if (_showFrameDividers == value)
                    return;
                // The field is set before the helpers run, because both helpers check
                // ShowFrameDividers and would otherwise return without doing anything.
                _showFrameDividers = value;
                if (_showFrameDividers)
                    UpdateFrameDividers();
                else
                    RemoveFrameDividers();
            }
        }

        /// <summary>
        /// Gets or sets the Index of the last selected Axle.
        /// </summary>
        public int SelectedAxle { get; private set; }

        /// <summary>
        /// Copied onto each axle when Add creates it, so a later change affects only axles added
        /// after that.
        /// </summary>
        public bool Black { get; set; }
        public bool AnimateBorder { get; set; }

        public System.Windows.Media.Brush BackgroundColorBrush
        {
            get { return listPanel.Background; }
            set { listPanel.Background = value; }
        }

        public void Clear()
        {
            // This removes the dividers as well as the axles, and it leaves SelectedAxles and
            // SelectedAxle as they were.
            listPanel.Children.Clear();
        }

        public void SetAxleModels(List<AxleModel> axleList)
        {
            foreach (AxleModel model in axleList)
            {
                // Each model goes through Add, so the dividers are rebuilt once per model.
                Add(model.AxleType, model.IsDriven, model.IsRightSteer, model.FrameNumber);
            }
        }

        /// <summary>
        /// Adds an Axle to AxleList with the given frameNumber, where
        /// a frame is a collection of axles for a single (physical) measurement device.
        /// </summary>
        public void Add(EnumAxleType type, bool driven, bool rightSteer, int frameNumber = -1)
        {
            var axleNumber = 0;
            if (frameNumber == -1)
            {
                // The axle joins the highest frame that exists, not a new one. For example, with
                // frames 1 and 2 present, the axle goes into frame 2, or into frame 1 if the list
                // is empty.
                frameNumber = this.Axles.Count == 0 ? 1 : this.Axles.Max(x => x.FrameNumber);
                axleNumber = GetNextAxleNumberForFrame(frameNumber);
            }
            else
            {
                axleNumber = GetNextAxleNumberForFrame(frameNumber, this.Axles);
            }
            var axle = new Axle
            {
                Black = Black,
                AxleNumber = axleNumber,
                Driven = driven, 
                FrameNumber = frameNumber, 
                AxleType = type, 
                RightSteer = rightSteer,
                VerticalAlignment = System.Windows.VerticalAlignment.Top };

            // Set the axle click listener
            axle.Click += Axle_Click;

            // Add the axle to the list.
            listPanel.Children.Add(axle);

            // Make sure that the axle is positioned at the top of the AxleList.
            axle.VerticalAlignment = System.Windows.VerticalAlignment.Top;

            // The rebuild sorts the panel by frame, so the new axle ends up at the end of its
            // frame rather than at the end of the panel.
            UpdateFrameDividers();
        }

        public void RemoveAxle(int axleIndex)
        {
            var axle = this.Axles[axleIndex];

            this.Axles.RemoveAt(axleIndex);
            listPanel.Children.Remove(axle);
            // This list is taken after the axle is removed from the panel, so the renumbering
            // below leaves the removed axle out.
            var tmpAxles = this.Axles;
            foreach (var frame in tmpAxles.GroupBy(x => x.FrameNumber))
            {
                var newAxleNumber = 0;
                foreach (var item in frame)
                {
                    // Numbers are handed out in panel order within each frame, starting at 0.
                    item.AxleNumber = newAxleNumber++;
                }
            }
            UpdateFrameDividers();
        }

        public void SelectAxle(int axleIndex)
        {
            var axles = Axles;
            // Only indices that are too large are rejected here.
            if (axleIndex >= axles.Count)
                return;

            // In multi-select mode this call only adds to the selection. Removing an axle from the
            // selection happens only through a second click.
            if (MultiSelect)
            {
                Axles[axleIndex].ShowBorder(true, AnimateBorder);
                var alreadySelected = false;
                foreach (var item in SelectedAxles)
                {
                    if (axleIndex == item)
                    {
                        alreadySelected = true;
                    }
                }

                if (alreadySelected == false)
                {
                    SelectedAxles.Add(axleIndex);
                }
            }
            else
            {
                int i = 0;
                foreach (Axle axle in axles)
                {
                    // Each axle's border is set, so any earlier selection is cleared.
                    axle.ShowBorder(i == axleIndex, AnimateBorder);
                    i++;
                }
                SelectedAxle = axleIndex;
            }
        }

        public void SetReferenceAxle(int axleIndex, uint color, string text = "")
        {
            int i = 0;
            // With text "A\nB", the split gives ["A","B"] and the call becomes ShowLines(true,
            // color, "B", "A"). The default empty text gives one element, so the labels are empty.
            var texts = text.Split('\n');
            foreach (Axle axle in Axles)
            {
                if (i == axleIndex)
                {
                    if (texts.Count() > 1)
                        axle.ShowLines(true, color, texts[1], texts[0]);
                    else
                        axle.ShowLines(true, color, "", "");
                }
                else
                    axle.ShowLines(false, 0x0000FF00, "", "");
                i++;
            }
        }
        public void SetReferenceAxle(int axleIndex, uint color, byte[] text)
        {
            int i = 0;
            // The bytes are decoded as UTF-16 little-endian text, then handled the same way as the
            // string overload.
            var texts = Encoding.Unicode.GetString(text).Split('\n');
            foreach (Axle axle in Axles)
            {
                if (i == axleIndex)
                {
                    if (texts.Count() > 1)
                        axle.ShowLines(true, color, texts[1], texts[0]);
                    else
                        axle.ShowLines(true, color, "", "");
                }
                else
                    axle.ShowLines(false, 0x0000FF00, "", "");
                i++;
            }
        }


        /* === Private member functions === */

        private void Axle_Click(object sender, System.EventArgs e)
        {
            // The selection stores the panel index, the same as SelectAxle does.
            if (MultiSelect) 
            {
                // The index is taken from the panel's current order, so it matches the indices
                // that SelectAxle stores.
                var axle = (Axle)sender;
                var axleIndex = this.Axles.IndexOf(axle);
                var alreadySelected = false;
                foreach (var item in SelectedAxles)
                {
                    if (axleIndex == item)
                        alreadySelected = true;
                }
                if (alreadySelected)
                {
                    SelectedAxles.Remove(axleIndex);
                    axle.ShowBorder(false, AnimateBorder);
                }
                else
                {
                    SelectedAxles.Add(axleIndex);
                    axle.ShowBorder(true, AnimateBorder);
                }
            }
            else
            {
                var selAxle = (Axle)sender;
                foreach (var axle in this.Axles)
                {
                    axle.ShowBorder(selAxle == axle, AnimateBorder);
                }
                SelectedAxle = this.Axles.IndexOf(selAxle);
            }

        }

        private void UpdateFrameDividers()
        {
            // While dividers are off, the panel keeps the order in which axles were inserted.
            if (this.ShowFrameDividers == false)
                return;
            // Group axles by the FrameIndex.
            var groupedList = this.Axles.GroupBy(x => x.FrameNumber).OrderBy(x => x.Key).ToList();
            // Remove all children from the listpanel.
            listPanel.Children.Clear();
            // Add the two frame indicators for each frame in the group.
            foreach (var frame in groupedList)
            {
                // Add the frame divider at the beginning of the list.
                listPanel.Children.Add(frame.Key == 1 ? AxleCanvasCreator.CreateStartFrameDivider() : AxleCanvasCreator.CreateVehicleFrontIndicator());

                // Add each Axle to the AxleList.
                foreach (var axle in frame.OrderBy(x => x.AxleNumber))
                {
                    listPanel.Children.Add(axle);
                }

                // Add end devider.
                listPanel.Children.Add(AxleCanvasCreator.CreateEndFrameDivider());

            }
        }
        private void RemoveFrameDividers()
        {
            if (this.ShowFrameDividers == true)
                return;

            for (int i = 0; i < listPanel.Children.Count; i++)
            {
                if (listPanel.Children[i] is Axle == false)
                {
                    listPanel.Children.RemoveAt(i);
                    // Stepping back keeps the element that shifted into slot i from being skipped.
                    i--;
                }
            }
        }


        /// <summary>
        /// Gets the next index of an Axle in a specific frame.
        /// </summary>
        private int GetNextAxleNumberForFrame(int frameNumber, List<Axle> axleList = null)
        {
            // The result is the count of axles already in that frame, used as the next zero-based
            // number. For example, a frame holding 3 axles returns 3, and a frame with no axles
            // returns 0.
            var frame = ((axleList == null) ? this.Axles : axleList)
                .GroupBy(x => x.FrameNumber)
                .FirstOrDefault(x => x.Key == frameNumber);
            return frame == null ? 0 : frame.Count();
        }

    }
}
