/*
 * Builds or edits a frame configuration in a navigation step and saves it as an XML file named
 * after the configuration's FileName, in a FrameConfigurations folder relative to the working
 * directory. Activating the control can reset the view model to a default frame, and it works out
 * a window handle that owns the warning and overwrite dialogs. The _edit flag and original file
 * name, set by NewFrameConfiguration or EditFrameConfiguration, decide whether an existing file
 * causes a prompt in CanContinue and whether Save renames the old file. Dragging a thumb moves
 * axle and frame-member markers within vertical bounds.
 */
#region

using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Microsoft.CSharp.RuntimeBinder;
using CALVENIA.HomeBase.Controls.ControlViewModels;
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.Data;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;
using CALVENIA.WPFUtilities;
using System.Windows.Controls.Primitives;
using System.Xml.Serialization;
using System.Collections.Generic;
using FrameType = CALVENIA.HomeBase.cs.FrameType;

#endregion

namespace CALVENIA.HomeBase.Controls
{
    /// <summary>
    ///     Interaction logic for WPFCreateFrameConfiguration.xaml
    /// </summary>
    public partial class WPFCreateFrameConfiguration : System.Windows.Controls.UserControl, INavigable, INavigableSave
    {
        /// <summary>
        /// Owner window handle for modal dialogs; it stays zero until Active resolves it, and once
        /// non-zero it is kept.
        /// </summary>
        private IntPtr _handle = IntPtr.Zero;
        private IOrderSubject _orderSubject;
        private bool _active;
        private INavigable _navigationParent;
        /// <summary>
        /// File name the configuration had when editing began, so that Save can move the old file
        /// to a new name.
        /// </summary>
        private string _originalFileName = string.Empty;
        /// <summary>
        /// True only after EditFrameConfiguration; NewFrameConfiguration clears it again.
        /// </summary>
        private bool _edit = false;

        public WPFCreateFrameConfiguration(IOrderSubject orderSubject)
        {
            InitializeComponent();

            // Kept so Active can take the dialog owner handle from the order subject's Parent.
            _orderSubject = orderSubject;
        }

        #region INavigable Members

        public bool Active
        {
            get { return _active; }
            set
            {
                _active = value;
                // Work is done only when the control becomes active; setting false just stores the
                // flag.
                if (_active)
                {
                    if (DataContext is FrameConfigurationViewModel)
                    {
                        var frameConfigurationViewModel = DataContext as FrameConfigurationViewModel;
                        // Under a new-order navigation parent, each activation copies the parent's
                        // axle configuration and replaces the frame with a fresh default one (5,
                        // 1.0, 1.0, Straight, no components, empty FileName), discarding what was
                        // there before.
                        if (_navigationParent != null && _navigationParent is NewOrderNavigationViewModel)
                        {
                            frameConfigurationViewModel.AxleConfiguration =
                                (_navigationParent as NewOrderNavigationViewModel).AxleConfiguration;
                            frameConfigurationViewModel.FrameConfiguration =
                                new FrameConfiguration(5, 1.0, 1.0, FrameType.Straight,
                                    new List<VehicleFrameComponentHelper>())
                                {
                                    FileName = string.Empty
                                };
                        }
                        if (_handle == IntPtr.Zero)
                        {
                            // With no order subject, the handle comes from the HwndSource hosting
                            // this visual, which can be null before the control is shown, leaving
                            // the handle zero so a later activation tries again.
                            if (_orderSubject == null && !(_orderSubject is OrderSubject))
                            {
                                var source = System.Windows.PresentationSource.FromVisual(this) as System.Windows.Interop.HwndSource;
                                if (source != null)
                                {
                                    _handle = source.Handle;
                                }
                            }
                            else
                            {
                                // If the order subject is not an OrderSubject, os is null and the
                                // handle stays zero.
                                var os = _orderSubject as OrderSubject;
                                if (os != null)
                                {
                                    var parentForm = os.Parent;
                                    _handle = parentForm.Handle;
                                }
                          }
                        }
                        // The view model gets the same handle so its own warnings have the same
                        // owner window.
                        frameConfigurationViewModel.WarningHandle = _handle;
                    }
                }
            }
        }

        public bool CanContinue
        {
            get
            {
                //	If there are any issues with how
                //	the data needs to be, here is where I fix it
                //	or prevent it from occuring.
                return IsDataValid();
            }
        }

        private bool IsDataValid()
        {
            // Gets the language service's Translate, which supplies the localized dialog texts
            // used below.
            var language = ServiceManager.Services.Service<ILanguageService>().Translate;
            // A frame member in the red area blocks continuing outright; the user gets a warning
            // and cannot override it.
            if (frameConfigurationViewModel.IsOverThroat)
            {
                string message = language.Warning;
                var caption = "One or more frame member is within red area, please move the frame member.";
                var defaultText = string.Empty;
                string okText = language.DialogFormDBConnectButtonOK;
                var msg = new CALVENIA.WPFUtilities.MessageBox(message, caption, defaultText, okText);
                msg.ShowModalDialog(_handle);
                return false;
            }
            else
            {
                var frameConfiguration = frameConfigurationViewModel.FrameConfiguration;
                var newFileName = $"FrameConfigurations\\" + frameConfiguration.FileName + ".xml";
                // For a new configuration, any existing file with the same name needs the user to
                // confirm overwriting it; answering No returns false.
                if (File.Exists(newFileName) && _edit == false)
                {
                    object message = string.Format(language.Dialog_Overwrite, frameConfiguration.FileName);
                    string caption = "";
                    string okText = language.Yes;
                    string cancelText = language.No;
                    CALVENIA.WPFUtilities.MessageBox msg = new CALVENIA.WPFUtilities.MessageBox(caption, message, okText, cancelText);
                    msg.ShowModalDialog(_handle);
                    if (msg.Result == System.Windows.MessageBoxResult.Yes)
                    {
                        return true;
                    }
                    else
                        return false;
                }
                else if (File.Exists($"FrameConfigurations\\" + frameConfiguration.FileName + ".xml") && _edit == true &&
                    !string.Equals(frameConfiguration.FileName, _originalFileName, StringComparison.CurrentCultureIgnoreCase))
                {
                    object message = string.Format(language.Dialog_Overwrite, frameConfiguration.FileName);
                    string caption = "";
                    string okText = language.Yes;
                    string cancelText = language.No;
                    CALVENIA.WPFUtilities.MessageBox msg = new CALVENIA.WPFUtilities.MessageBox(caption, message, okText, cancelText);
                    msg.ShowModalDialog(_handle);
                    if (msg.Result == System.Windows.MessageBoxResult.Yes)
                    {
                        return true;
                    }
                    else return false;
                }
                else
                    return true;
            }
        }


        public INavigable NavigationParent
        {
            set { _navigationParent = value; }
        }

        public bool ShowCommandBar
        {
            get { return true; }
        }

        public void Save()
        {
            if (DataContext is FrameConfigurationViewModel)
            {
                //	We will save this configuration
                if (!Directory.Exists($"FrameConfigurations"))
                {
                    // The folder is created on demand so the StreamWriter below can open a file in
                    // it.
                    Directory.CreateDirectory($"FrameConfigurations");
                }
                FrameConfiguration config = frameConfigurationViewModel.FrameConfiguration;
                // Tag and Pusher frames store -100000.0 in the lengths they drop: CabTowerLength
                // for Tag, CabTowerLength and ThroatLength for Pusher; SingleAxle and Straight
                // keep their values.
                switch (config.FrameType)
                {
                    case FrameType.SingleAxle:                        
                        break;
                    case FrameType.Tag:
                        config.CabTowerLength = -100000.0;
                        break;
                    case FrameType.Pusher:
                        config.CabTowerLength = -100000.0;
                        config.ThroatLength = -100000.0;
                        break;
                    case FrameType.Straight:                                         
                        break;
                }

                // Example: editing "A" renamed to "B" while B.xml exists deletes B.xml and moves
                // A.xml to B.xml, then the serializer below writes the current data into B.xml.
                var newFileName = $"FrameConfigurations\\" + config.FileName + ".xml";
                //First check to see if the name of the file is same within file system and name isn't the same as it is originally
                if(File.Exists($"FrameConfigurations\\" + config.FileName + ".xml") && File.Exists($"FrameConfigurations\\" + _originalFileName + ".xml")
                    && _edit == true && !string.Equals(config.FileName, _originalFileName, StringComparison.CurrentCultureIgnoreCase))
                {
                    // Since we are overwriting the file that has the new name, we
                    // simply remove that file and change original file name to new saved file name
                    File.Delete("FrameConfigurations\\" + config.FileName + ".xml");
                    // After this move the target exists, so the next check is false and no second
                    // move is attempted.
                    File.Move("FrameConfigurations\\" + _originalFileName + ".xml", "FrameConfigurations\\" + config.FileName + ".xml");
                    
                }
                // This compares names case-sensitively, unlike the check above; it moves the old
                // file only when the new name is free and the original file is still there.
                if (_edit == true && _originalFileName != config.FileName && !File.Exists($"FrameConfigurations\\" + config.FileName + ".xml")
                    && File.Exists($"FrameConfigurations\\" + _originalFileName + ".xml"))
                {
                    //Simply change the original file name to the new selected file name
                    File.Move("FrameConfigurations\\" + _originalFileName + ".xml", "FrameConfigurations\\" + config.FileName + ".xml");
                }
                // VehicleFrameComponentHelper is passed as an extra known type so the serializer
                // can handle the component list.
                XmlSerializer serializer = new XmlSerializer(config.GetType(), new Type[] { typeof(VehicleFrameComponentHelper) });
                // The StreamWriter creates the file or overwrites it, so the saved file always
                // holds the current configuration whether or not a rename happened above.
                using (StreamWriter stream = new StreamWriter($"FrameConfigurations\\" + config.FileName + ".xml"))
                {
                    serializer.Serialize(stream, config);
                    stream.Close();
                    stream.Dispose();
                }
            }
        }
        #endregion

        private void Thumb_DragDelta(object sender, DragDeltaEventArgs e)
        {
            //	This code fires whenever you drag an Axle Marker.
            if (DataContext is FrameConfigurationViewModel)
            {
                var vm = DataContext as FrameConfigurationViewModel;
                if (vm == null) return;

                var thumb = sender as Thumb;

                if (thumb != null)
                {
                    var dragObject = thumb.DataContext as DragObject;
                    if (dragObject != null)
                    {
                        // Get Value of Canvas
                        var top = dragObject.YOffset;
                        // The new position is tested before it is applied, so a rejected drag step
                        // leaves the marker where it was.
                        top += e.VerticalChange;
                        // Axles cannot go above zero, frame members can go up to half a meter in
                        // pixels above it, and no marker can go below FrameHeight minus half a
                        // meter. Example: MeterInPixel 100 and FrameHeight 1000 give a
                        // frame-member range of -50 to 950.
                        if (top < 0 && dragObject is DragAxle)
                        {
                            return;
                        }
                        else if (top < -(vm.MeterInPixel / 2) && dragObject is DragFrameMember)
                        {
                            return;
                        }
                        else if (top > vm.FrameHeight - vm.MeterInPixel / 2)
                        {
                            return;
                        }

                        // A zero change counts as moving down.
                        if (e.VerticalChange < 0)
                        {
                            vm.DragObjectMovingDown = false;
                        }
                        else
                        {
                            vm.DragObjectMovingDown = true;
                        }

                        dragObject.YOffset += e.VerticalChange;

                        // The moved marker becomes the selection and its offset the selected
                        // distance, which the view model uses for its display and throat check.
                        vm.SelectedDragAxleDistance = dragObject.YOffset;
                        vm.SelectedDragAxle = dragObject;

                        // The No cursor shows at once that the marker is in the red area;
                        // IsDataValid later refuses to continue while it stays there.
                        if (vm.IsOverThroat)
                        {                            
                            thumb.Cursor = Cursors.No;
                        }
                        else
                        {
                            thumb.Cursor = Cursors.Arrow;
                        }
                    }
                }
            }
        }

        internal void NewFrameConfiguration()
        {
            // Clearing the edit state makes CanContinue prompt for any existing file and makes
            // Save never rename a file.
            _edit = false;
            _originalFileName = string.Empty;
            if (DataContext is FrameConfigurationViewModel)
            {
                var vm = DataContext as FrameConfigurationViewModel;
                // Sets the same default frame as Active does under a new-order parent, with an
                // empty file name for the user to fill in.
                vm.FrameConfiguration = 
                    new FrameConfiguration(5, 1.0, 1.0, FrameType.Straight, new List<VehicleFrameComponentHelper>())
                    {
                        FileName = string.Empty
                    };
            }
        }
        /// <summary>
        /// This method will set the control to edit mode and set the original file name 
        /// </summary>
        /// <param name="selectedFrameConfiguration"></param>
        internal void EditFrameConfiguration(FrameConfiguration selectedFrameConfiguration)
        {
            // The original name is recorded before the view model changes, so Save can move the
            // old file if FileName is then changed.
            _edit = true;
            _originalFileName = selectedFrameConfiguration.FileName;
            if (DataContext is FrameConfigurationViewModel)
            {
                var vm = DataContext as FrameConfigurationViewModel;
                // The given object is assigned to the view model, not copied, so edits change the
                // caller's configuration as well.
                vm.FrameConfiguration = selectedFrameConfiguration;
            }
        }
    }
}
