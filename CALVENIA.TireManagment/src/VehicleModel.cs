/*
 * View model for a vehicle that raises GoToEdit when its edit command runs and keeps the frame
 * view models shown for the vehicle. Assigning FrameViewList subscribes to each frame's
 * selectedTireAndFrame event, so the most recent frame and axle selection is stored in a private
 * field. The lookup methods search that list by frame number, and optionally by axle number,
 * returning null when nothing matches.
 */
using System;
using CALVENIA.WPFUtilities;
using System.Collections.Generic;
using System.Linq;

namespace CALVENIA.TireManagment
{
    internal class VehicleModel : ViewModelBase
    {
        #region Events

        /// <summary>
        /// Handle going to editing mode
        /// </summary>
        public event EventHandler GoToEdit;

        #endregion Events

        #region Private Variables

        /// <summary>
        /// The axle number and frame number
        /// The selected frame and axle that needs to be displayed 
        /// </summary>
        private AxleAndFrameNumberEventArg axleAndFrameNumberEventArg;

        /// <summary>
        /// Starts empty rather than null so lookups can iterate before a list is assigned. Frames
        /// added straight into this initial list are not subscribed; only a list assigned through
        /// the setter is.
        /// </summary>
        private List<FrameViewModel> frameViewList = new List<FrameViewModel>();
        #endregion Private Variables

        #region Construction and Finalization

        public VehicleModel()
        {
            // Binds the Edit button to OnSelectTireAndFrame, which raises GoToEdit.
            EditCommand = new Command(OnSelectTireAndFrame, true);
        }

        #region Commands

        /// <summary>
        /// Command from the Edit button
        /// </summary>
        public Command EditCommand { get; internal set; }

        #endregion Commands

        #region Other Properties

        public string EditString
        {
            get
            {
                return "Edit";
            }
        }

        public bool RightHandDrive { get; set; }
        #endregion Other Properties

        #endregion Construction and Finalization

        #region Event Methods

        /// <summary>
        /// Click the edit command
        /// </summary>
        private void OnSelectTireAndFrame()
        {
            // With no subscribers, clicking Edit does nothing.
            if (this.GoToEdit != null)
            {
                //This will start the setting of the tires on the axle
                this.GoToEdit(this, new System.EventArgs());
            }

        }

        #endregion Event Methods

        private void FrameViewModel_selectedTireAndFrame(object sender, AxleAndFrameNumberEventArg e)
        {
            // Only the latest selection is kept; each event overwrites the previous one.
            axleAndFrameNumberEventArg = e;
        }

        public List<FrameViewModel> FrameViewList
        {
            get { return frameViewList; }
            set
            {
                // Detaching from the old frames first stops frames from a replaced list from still
                // overwriting the stored selection.
                if (frameViewList != null)
                {
                    foreach (var item in frameViewList)
                    {
                        item.selectedTireAndFrame -= FrameViewModel_selectedTireAndFrame;
                    }
                }

                frameViewList = value;
                // A null value is accepted and leaves no subscriptions.
                if (frameViewList != null)
                {
                    foreach (var item in frameViewList)
                    {
                        item.selectedTireAndFrame += FrameViewModel_selectedTireAndFrame;
                    }
                }
                // Notifies bindings so the view redraws the new frame list.
                OnPropertyChanged(nameof(FrameViewList));
            }
        }

        public FrameViewModel GetFrameViewModel(int frameNumber)
        {
            FrameViewModel result = null;

            // The loop does not stop at a match, so if two frames share a number the last one
            // wins. A null FrameViewList makes the foreach throw.
            foreach (var item in FrameViewList)
            {
                if (item.FrameNumber == frameNumber)
                {
                    result = item;
                }
            }
            return result;
        }

        /// <summary>
        /// For frame 2 and axle 1, every frame numbered 2 is scanned, and the last tire overview
        /// with AxleNumber 1 is returned, or null if none matches.
        /// </summary>
        public TireOverview GetAxleAndTires(int frameNumber, int axleNumber)
        {
            TireOverview result = null;


            foreach (var item in FrameViewList)
            {
                if (item.FrameNumber == frameNumber)
                {
                    foreach (var tireOverview in item.TireOverviewList)
                    {
                        if (axleNumber == tireOverview.AxleNumber)
                        {
                            result = tireOverview;
                        }
                    }
                }
            }

            return result;

        }
    }
}
