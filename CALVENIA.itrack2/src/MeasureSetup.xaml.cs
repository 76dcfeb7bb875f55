/*
 * A WPF control lets the operator choose how a vehicle is measured (scales on the vehicle, fixed
 * or mobile scales, trailer bar, towbar tool, centre line tool, reversed scales) and then opens
 * the matching measurement menu. Activate is the entry point: it clears all flags, loads the
 * equipment configuration and the current order detail, then either restores earlier choices or
 * derives defaults and visible options from the equipment. CheckBoxUpdate runs after Activate and
 * on every option change; it keeps the choices exclusive, sets enable flags, picture, help
 * bookmark and Next visibility, then writes the choices into OrderDetail. NextMenu saves
 * OrderDetail, checks the adapter connection and switches menu by vehicle type and chosen options.
 * Every bound property raises PropertyChanged on each assignment, so the view follows each step.
 */
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.itrack2.Interfaces;
using CALVENIA.itrack2.Persistance;
using CALVENIA.WPFUtilities;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace CALVENIA.itrack2
{
  public partial class MeasureSetup : UserControl, Interfaces.IView, INotifyPropertyChanged
  {
    #region Private attributes

    /// <summary>
    /// Read from the order criteria in Activate; every switch below branches on it, and types
    /// without a case in a switch leave that step unchanged.
    /// </summary>
    private VehicleTypes VehicleType;
    /// <summary>
    /// Assigned in Activate from the home base configuration; SetDefault, InitCheckboxes,
    /// CheckBoxUpdate and HasFixedOrMobileScales all read it, so they rely on Activate having run
    /// first.
    /// </summary>
    private IEquipment Equipment;

    /// <summary>
    /// Set only by InitCheckboxes and cleared by reset; while true, CheckBoxUpdate hides Next,
    /// shows the missing-equipment picture and returns before touching anything else.
    /// </summary>
    private bool _isMissingEquipment = false; // In the case a vehicle is missing the correct equipment
    private bool _useTowbarTool = false;

    /// <summary>
    /// Operator choices bound to the option checkboxes; CheckBoxUpdate lets at most one of scales
    /// on vehicle, trailer bar and towbar tool stay set for trailers.
    /// </summary>
    private bool _UseScalesOnVehicle = false;
    private bool _UseMobileScales = false;
    private bool _UseCentreLineTool = false;
    private bool _UseTrailerBar = false;
    private bool _ScalesIsReverse = false;
    private bool _NextVisible = true;

    /// <summary>
    /// Whether each checkbox can be changed; CheckBoxUpdate sets them all back to true on each pass
    /// before turning some off.
    /// </summary>
    private bool _EnableScalesReversed = true;
    private bool _EnableTrailerBar = true;
    private bool _EnableTowbarTool = true;
    private bool _EnableUseCentreLineTool = true;
    private bool _EnableScalesOnVehicle = true;
    private bool _EnableMobileScales = true;


    /// <summary>
    /// Whether each checkbox is shown; reset hides them all, then InitCheckboxes (from equipment)
    /// or InitFromOrderDetail (from saved choices) shows some.
    /// </summary>
    private bool _ShowScalesReversed = true;
    private bool _ShowTrailerBar = true;
    private bool _ShowTowbarTool = true;
    private bool _ShowSemiTrailerTool = true;
    private bool _ShowUseCentreLineTool = true;
    private bool _ShowScalesOnVehicle = true;
    private bool _ShowMobileScales = true;
    /// <summary>
    /// Holds an image resource path; the Image getter turns it into a bitmap and yields null for
    /// any non-string or empty value.
    /// </summary>
    private object _Image = true;
    #endregion

    #region public attributes

    public OrderDetail OrderDetail { get; set; }
    /// <summary>
    /// True when any axle of the current order already has a toe value; the options are then
    /// restored from OrderDetail and locked.
    /// </summary>
    private bool UseSavedSettings { get; set; }
 
    /// <summary>
    /// Runs CheckBoxUpdate each time it executes, so every change to an option recomputes the
    /// exclusivity, pictures and Next visibility.
    /// </summary>
    public SimpleCommand OptionChanged { get; set; }

    #endregion

    public event PropertyChangedEventHandler PropertyChanged;
    /// <summary>
    /// Raises the <see cref="INotifyPropertyChanged.PropertyChanged"/> event.
    /// </summary>
    /// <param name="propertyName">Name of the changed property.</param>
    public void OnPropertyChanged(
    [System.Runtime.CompilerServices.CallerMemberName] string propertyName = "")
    {
      // CallerMemberName fills the name from the calling setter; blank names raise nothing.
      if (!string.IsNullOrWhiteSpace(propertyName))
      {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
      }
    }

    public MeasureSetup()
    {
      // Translation is get-only and raises no change notification, so it gets its value here
      // before InitializeComponent builds the view.
      Translation = Global.LanguageService.Translate;
      InitializeComponent();

      OptionChanged = new SimpleCommand(() =>
      {
        CheckBoxUpdate();
      });
    }

    // ------------------------------------------------------

    public object Translation { get; }

    // ------------------------------------------------------

    public bool? Simulator
    {
      get
      {
        // Null-conditional access yields null when the first communication head entry is null,
        // which is why the property is bool?.
        return Global.CommunicationHead[0]?.Simulator;
      }
    }

    // ------------------------------------------------------

    public bool UseTowbarTool
    {
      get => _useTowbarTool;
      set
      {
        _useTowbarTool = value;
        OnPropertyChanged();
      }
    }

    // ------------------------------------------------------

    public bool UseScalesOnVehicle
    {
      get
      {
        return _UseScalesOnVehicle;
      }
      set
      {
        // Like every setter here, this notifies on every assignment even when the value is
        // unchanged, so the repeated resets in CheckBoxUpdate always refresh the bindings.
        _UseScalesOnVehicle = value;
        OnPropertyChanged();
      }
    }


    // ------------------------------------------------------

    public bool UseMobileScales
    {
      get
      {
        return _UseMobileScales;
      }
      set
      {
        _UseMobileScales = value;
        OnPropertyChanged();
      }
    }

    // ------------------------------------------------------

    public bool UseCentreLineTool
    {
      get
      {
        return _UseCentreLineTool;
      }
      set
      {
        _UseCentreLineTool = value;
        OnPropertyChanged();
      }
    }

    // ------------------------------------------------------

    public bool UseTrailerBar
    {
      get
      {
        return _UseTrailerBar;
      }
      set
      {
        _UseTrailerBar = value;
        OnPropertyChanged();
      }
    }

    // ------------------------------------------------------

    public bool ScalesIsReverse
    {
      get
      {
        return _ScalesIsReverse;
      }
      set
      {
        _ScalesIsReverse = value;
        OnPropertyChanged();
      }
    }

    // ------------------------------------------------------

    public bool NextVisible
    {
      get => _NextVisible;
      set
      {
        _NextVisible = value;
        OnPropertyChanged();
      }
    }

    // ------------------------------------------------------

    public bool EnableScalesReversed
    {
      get => _EnableScalesReversed;
      set
      {
        _EnableScalesReversed = value;
        OnPropertyChanged();
      }
    }

    // ------------------------------------------------------

    public bool EnableTrailerBar
    {
      get => _EnableTrailerBar;
      set
      {
        _EnableTrailerBar = value;
        OnPropertyChanged();
      }
    }

    // ------------------------------------------------------

    public bool EnableTowbarTool
    {
      get => _EnableTowbarTool;
      set
      {
        _EnableTowbarTool = value;
        OnPropertyChanged();
      }
    }

    // ------------------------------------------------------

    public bool EnableUseCentreLineTool
    {
      get => _EnableUseCentreLineTool;
      set
      {
        _EnableUseCentreLineTool = value;
        OnPropertyChanged();
      }
    }

    // ------------------------------------------------------

    public bool EnableScalesOnVehicle
    {
      get => _EnableScalesOnVehicle;
      set
      {
        _EnableScalesOnVehicle = value;
        OnPropertyChanged();
      }
    }

    // ------------------------------------------------------

    public bool EnableMobileScales
    {
      get => _EnableMobileScales;
      set
      {
        _EnableMobileScales = value;
        OnPropertyChanged();
      }
    }

    // ------------------------------------------------------

    public bool ShowScalesReversed
    {
      get => _ShowScalesReversed;
      set
      {
        _ShowScalesReversed = value;
        OnPropertyChanged();
      }
    }

    // ------------------------------------------------------

    public bool ShowTrailerBar
    {
      get => _ShowTrailerBar;
      set
      {
        _ShowTrailerBar = value;
        OnPropertyChanged();
      }
    }

    // ------------------------------------------------------

    public bool ShowTowbarTool
    {
      get => _ShowTowbarTool;
      set
      {
        _ShowTowbarTool = value;
        OnPropertyChanged();
      }
    }

    // ------------------------------------------------------

    public bool ShowSemiTrailerTool
    {
      get => _ShowSemiTrailerTool;
      set
      {
        _ShowSemiTrailerTool = value;
        OnPropertyChanged();
      }
    }

    // ------------------------------------------------------

    public bool ShowUseCentreLineTool
    {
      get => _ShowUseCentreLineTool;
      set
      {
        _ShowUseCentreLineTool = value;
        OnPropertyChanged();
      }
    }

    // ------------------------------------------------------

    public bool ShowScalesOnVehicle
    {
      get => _ShowScalesOnVehicle;
      set
      {
        _ShowScalesOnVehicle = value;
        OnPropertyChanged();
      }
    }

    // ------------------------------------------------------

    public bool ShowMobileScales
    {
      get => _ShowMobileScales;
      set
      {
        _ShowMobileScales = value;
        OnPropertyChanged();
      }
    }

    // ------------------------------------------------------

    public object Image
    {
      get
      {
        // An empty path, such as the "" set by InitCheckboxes and CheckBoxUpdate, clears the
        // picture.
        if (string.IsNullOrEmpty(_Image as string))
          return null;

        // The bitmap is loaded from resources on each read, so each PropertyChanged for Image
        // triggers a fresh load.
        return ResourceHelper.LoadBitmapFromResource(_Image as string);
      }

      set
      {
        // Stores the raw path, not a bitmap; notifying makes the binding read the getter again,
        // which does the loading.
        _Image = value;
        OnPropertyChanged();
      }

    }

    // ------------------------------------------------------

    public void Activate()
    {
      // NextMenu sets this flag for trailers measured with scales on the vehicle; the setup is
      // then skipped and NextMenu reuses the OrderDetail and VehicleType kept from the previous
      // activation, since reset and the loads below do not run.
      if (Global.SkipMeasureSetup)
      {
        NextMenu();
        return;
      }

      // Clears the choices and visibility left from any previous activation before the new order
      // is read.
      reset();

      Equipment = Global.HomeBaseConfiguration.Equipment;
      OrderDetail = DbHandler.Instance.CurrentOrderDetail;

      // Are there any measurements present on this vehicle?
      // If so, we already have vehicle settings in the database.
      var measurements = DbHandler.Instance.GetFrames(false)
        .SelectMany(frame => DbHandler.Instance.GetAxles(false, frame.FrameNumber), (frame, axle) => new { frame, axle })
        .Where(a => a.axle.TotalToe != DbHandler.NoValue)
        .Select(a => a.axle);
      // Any stops at the first axle of any frame whose TotalToe is not NoValue; for example, two
      // frames whose axles all hold NoValue give false, so defaults are derived from the
      // equipment.
      UseSavedSettings = measurements.Any();

      // The criteria value is cast straight to the enum; a value with no case below sets no
      // bookmark here.
      VehicleType = (VehicleTypes)DbHandler.Instance.GetCriteriaVehicleType();
      switch (VehicleType)
      {
        case VehicleTypes.Articulated:
          Global.HelpSystemService.SetBookmark(ItrackIIBookMark.MeasureArticulatedBus);
          break;
        case VehicleTypes.Truck:
          Global.HelpSystemService.SetBookmark(ItrackIIBookMark.MeasureTruck);
          break;
        case VehicleTypes.Trailer:
          Global.HelpSystemService.SetBookmark(ItrackIIBookMark.MeasureTrailer);
          break;
        case VehicleTypes.SemiTrailer:
          Global.HelpSystemService.SetBookmark(ItrackIIBookMark.MeasureSemiTrailer);
          break;
        case VehicleTypes.CombinedVehicle:
          Global.HelpSystemService.SetBookmark(ItrackIIBookMark.MeasureCombinedVehicle);
          break;
      }

      // On the saved path InitCheckboxes is skipped, so _isMissingEquipment stays false and only
      // the options saved as chosen are shown; CheckBoxUpdate then locks every checkbox.
      if (UseSavedSettings)
      {
        InitFromOrderDetail();
        CheckBoxUpdate();
      }
      else
      {
        // Order matters: SetDefault preselects options, InitCheckboxes decides what is shown and
        // whether equipment is missing, and CheckBoxUpdate resolves exclusivity and writes the
        // result into OrderDetail.
        SetDefault();
        InitCheckboxes(); // Disables incorrect options
        CheckBoxUpdate();
      }
    }

    /// <summary>
    /// Enable flags and Image are not reset here; CheckBoxUpdate sets both on each pass.
    /// </summary>
    private void reset()
    {
      UseCentreLineTool = false;
      UseScalesOnVehicle = false;
      UseTowbarTool = false;
      UseTrailerBar = false;
      UseMobileScales = false;
      ScalesIsReverse = false;

      ShowScalesReversed = false;
      ShowUseCentreLineTool = false;
      ShowScalesOnVehicle = false;
      ShowTrailerBar = false;
      ShowTowbarTool = false;
      ShowSemiTrailerTool = false;
      ShowMobileScales = false;
      _isMissingEquipment = false;
    }

    #region Private methods

    /// <summary>
    /// Restores the saved choices and shows only the options that were chosen. A towbar choice is
    /// restored only when the matching tool is still in the equipment; otherwise UseTowbarTool
    /// stays false from reset. For example, a trailer saved with the full-trailer towbar tool on
    /// equipment without that tool leaves both UseTowbarTool and ShowTowbarTool false.
    /// </summary>
    private void InitFromOrderDetail()
    {
      switch (VehicleType)
      {
        case VehicleTypes.Trailer:
          if (Equipment.TowbarToolFullTrailer)
            UseTowbarTool = OrderDetail.UseTowbarToolFullTrailer;
          ShowTowbarTool = UseTowbarTool;
          break;
        case VehicleTypes.SemiTrailer:
          if (Equipment.TowbarToolSemiTrailer)
            UseTowbarTool = OrderDetail.UseTowbarToolSemiTrailer;
          ShowSemiTrailerTool = UseTowbarTool;
          break;
        // Combined vehicles restore the towbar choice but set no Show flag here.
        case VehicleTypes.CombinedVehicle:
          if (Equipment.TowbarToolSemiTrailer)
            UseTowbarTool = OrderDetail.UseTowbarToolSemiTrailer;
          break;
      }

      UseScalesOnVehicle = OrderDetail.UseScalesOnVehicle;
      UseCentreLineTool = OrderDetail.UseCentreLineTool;
      UseTrailerBar = OrderDetail.UseTrailerBar;
      ScalesIsReverse = OrderDetail.ScalesIsReverse;


      ShowScalesOnVehicle = UseScalesOnVehicle;
      ShowUseCentreLineTool = UseCentreLineTool;
      ShowTrailerBar = UseTrailerBar;
      ShowScalesReversed = ScalesIsReverse;
    }

    // ------------------------------------------------------

    private void UpdateOrderDetail()
    {
      // Copies the four shared choices. The towbar choice goes to the field for the current
      // vehicle type and the other towbar field is cleared; for other vehicle types both towbar
      // fields are left as they are.
      OrderDetail.UseScalesOnVehicle = UseScalesOnVehicle;
      OrderDetail.UseCentreLineTool = UseCentreLineTool;
      OrderDetail.UseTrailerBar = UseTrailerBar;
      OrderDetail.ScalesIsReverse = ScalesIsReverse;
      if (VehicleType == VehicleTypes.Trailer)
      {
        OrderDetail.UseTowbarToolFullTrailer = UseTowbarTool;
        OrderDetail.UseTowbarToolSemiTrailer = false;
      }
      else if (VehicleType == VehicleTypes.SemiTrailer)
      {
        OrderDetail.UseTowbarToolSemiTrailer = UseTowbarTool;
        OrderDetail.UseTowbarToolFullTrailer = false;
      }
      else if (VehicleType == VehicleTypes.CombinedVehicle)
      {
        OrderDetail.UseTowbarToolSemiTrailer = UseTowbarTool;
        OrderDetail.UseTowbarToolFullTrailer= false;
      }
    }

    // ------------------------------------------------------

    private void SetDefault()
    {
      // Preselects an option from the equipment only when one choice is clear, and otherwise
      // leaves all options unticked.
      switch (VehicleType)
      {
        case VehicleTypes.Trailer:
          // With frame scales, scales on vehicle is preselected unless a trailer bar or towbar
          // tool and fixed or mobile scales are both present. For example, frame scales without a
          // bar or tool selects it; frame scales, a trailer bar and mobile scales select nothing.
          if (Equipment.FrameScales)
          {
            if (!(Equipment.TrailerBar || Equipment.TowbarToolFullTrailer) || !HasFixedOrMobileScales())
              UseScalesOnVehicle = true;
          }
          else if (HasFixedOrMobileScales())
          {
            // Without frame scales, the bar or the tool is preselected only when exactly one of
            // the two is in the equipment; with both or neither nothing is chosen.
            if (Equipment.TrailerBar && !Equipment.TowbarToolFullTrailer)
              UseTrailerBar = true;
            else if (!Equipment.TrailerBar && Equipment.TowbarToolFullTrailer)
              UseTowbarTool = true;
          }
          break;
        case VehicleTypes.SemiTrailer:
          if (Equipment.FrameScales)
          {
            // Same rule as for trailers, except that the semi-trailer tool does not block the
            // scales-on-vehicle default here.
            if (!Equipment.TrailerBar || !HasFixedOrMobileScales())
              UseScalesOnVehicle = true;
          }
          else if (HasFixedOrMobileScales())
          {
            if (Equipment.TrailerBar && !Equipment.TowbarToolSemiTrailer)
              UseTrailerBar = true;
            else if (!Equipment.TrailerBar && Equipment.TowbarToolSemiTrailer)
            {
              UseTowbarTool = true;
              // Also written straight into OrderDetail; UpdateOrderDetail writes the same value
              // again at the end of CheckBoxUpdate.
              OrderDetail.UseTowbarToolSemiTrailer = true;
            }
          }
          break;
        case VehicleTypes.Articulated:
          if (Equipment.BusTool && HasFixedOrMobileScales() && !Equipment.CentreLineTool)
            UseCentreLineTool = false;
          break;
        case VehicleTypes.Bus:
        case VehicleTypes.Truck:
          // With frame scales as the only way to weigh, scales on vehicle is forced and locked;
          // CheckBoxUpdate keeps it locked because its enable rule evaluates to false for this
          // equipment.
          if (!HasFixedOrMobileScales() && Equipment.FrameScales)
          {
            Image = VehicleType == VehicleTypes.Truck ? "Images/Setup_TruckScalesOn.png" : "Images/Setup_BusScalesOn.png";
            UseScalesOnVehicle = true;
            EnableScalesOnVehicle = false;
          }
          break;
      }
    }

    // ------------------------------------------------------

    private void InitCheckboxes()
    {
      // Clears any picture set by SetDefault; CheckBoxUpdate sets the final picture afterwards.
      Image = "";
      switch (VehicleType)
      {
        case VehicleTypes.Trailer:
          // Check to see if frame scales or mobile scales is available otherwise
          // measurement is not possible
          if (!Equipment.FrameScales &&
              !((Equipment.TrailerBar || Equipment.TowbarToolFullTrailer) && HasFixedOrMobileScales()))
          {
            _isMissingEquipment = true;
          }
          else
          {
            if (Equipment.FrameScales) ShowScalesOnVehicle = true;
            if (Equipment.TrailerBar && HasFixedOrMobileScales()) ShowTrailerBar = true;
            if (Equipment.TowbarToolFullTrailer && HasFixedOrMobileScales()) ShowTowbarTool = true;
          }
          break;
        case VehicleTypes.SemiTrailer:
          // Check to see if frame scales or mobile scales is available otherwise
          // measurement is not possible
          if (!Equipment.FrameScales &&
              !((Equipment.TrailerBar || Equipment.TowbarToolSemiTrailer) && HasFixedOrMobileScales()))
          {
             _isMissingEquipment = true;
          }
          else
          {
            if (Equipment.FrameScales) ShowScalesOnVehicle = true;
            if (Equipment.TrailerBar && HasFixedOrMobileScales()) ShowTrailerBar = true;
            if (Equipment.TowbarToolSemiTrailer && HasFixedOrMobileScales()) ShowSemiTrailerTool = true;
          }
          break;
        case VehicleTypes.CombinedVehicle:
          // Check to see if frame scales or mobile scales is available otherwise
          // measurement is not possible
          if (!HasFixedOrMobileScales())
            _isMissingEquipment = true;
          else
          {
            if (Equipment.TowbarToolSemiTrailer && HasFixedOrMobileScales()) ShowSemiTrailerTool = true;
          }
          break;
        case VehicleTypes.Articulated:
          // Check to see if frame scales or mobile scales is available otherwise
          // measurement is not possible
          if (!HasFixedOrMobileScales())
            _isMissingEquipment = true;
          else if (!Equipment.BusTool)
            _isMissingEquipment = true;
          break;
        case VehicleTypes.Bus:
        case VehicleTypes.Truck:
          // Bus and truck need at least frame scales or fixed or mobile scales; each option is
          // then shown only when its equipment exists, and the centre line tool also needs fixed
          // or mobile scales.
          if (!Equipment.FrameScales && !HasFixedOrMobileScales())
          {
            _isMissingEquipment = true;
          }
          else
          {
            if (!Equipment.CentreLineTool && !Equipment.FrameScales)
              Image = VehicleType == VehicleTypes.Truck ? "Images/Setup_TruckScalesOff.png" : "Images/Setup_BusScalesOff.png";

            if (Equipment.CentreLineTool && HasFixedOrMobileScales()) ShowUseCentreLineTool = true;
            if (Equipment.FrameScales) ShowScalesOnVehicle = true;
            if (Equipment.MobileScales) ShowMobileScales = true;
          }
          break;
      }
    }

    // ------------------------------------------------------

    // This function sets the visibility of the Next button depending on the
    // checkboxes that are checked.
    private void CheckBoxUpdate()
    {
      // When equipment is missing, the Enable flags and OrderDetail are left untouched and Next
      // stays hidden.
      if(_isMissingEquipment)
      {
        NextVisible = false;
        Image = "Images/Setup_MissingEqipment.png";
        return;
      }

      // Baseline for each pass: everything enabled, Next hidden, picture cleared; the branches
      // below turn things off and make Next visible again.
      ShowScalesReversed = false;
      EnableScalesReversed = true;
      EnableUseCentreLineTool = true;
      EnableScalesOnVehicle = true;
      EnableTrailerBar = true;
      EnableTowbarTool = true;
      EnableMobileScales = true;

      NextVisible = false;

      Image = "";

      switch (VehicleType)
      {
        // The three trailer blocks run in order. Each chosen option clears the other choices and
        // disables their checkboxes, so only the chosen option stays editable until it is
        // unticked. With none ticked, Next stays hidden.
        case VehicleTypes.Trailer:
          if (UseScalesOnVehicle)
          {
            Global.HelpSystemService.SetBookmark(ItrackIIBookMark.ScalesOnTrailer);

            Image = "Images/Setup_TrailerScalesOn.png";
            UseCentreLineTool = false;
            UseTrailerBar = false;
            ScalesIsReverse = false;
            UseTowbarTool = false;

            EnableUseCentreLineTool = false;
            EnableTrailerBar = false;
            EnableTowbarTool = false;
            ShowScalesReversed = false;
            NextVisible = true;
          }

          if (UseTrailerBar)
          {
            Global.HelpSystemService.SetBookmark(ItrackIIBookMark.TrailerBar);

            // Reversed scales are offered only with the trailer bar or towbar tool, where separate
            // scales are used.
            ShowScalesReversed = true;

            UseCentreLineTool = false;
            UseScalesOnVehicle = false;
            UseTowbarTool = false;

            EnableUseCentreLineTool = false;
            EnableScalesOnVehicle = false;
            EnableTowbarTool = false;

            Image = "Images/Setup_TrailerTrailerBar.png";
            NextVisible = true;
          }

          if (UseTowbarTool)
          {
            Global.HelpSystemService.SetBookmark(ItrackIIBookMark.TowbarTool);

            ShowScalesReversed = true;

            UseCentreLineTool = false;
            UseScalesOnVehicle = false;
            UseTrailerBar = false;

            EnableUseCentreLineTool = false;
            EnableScalesOnVehicle = false;
            EnableTrailerBar = false;

            Image =  "Images/Calvenia i-track II semi-trailer trailer holder AM1890-01.png";
            NextVisible = true;
          }
          break;
        case VehicleTypes.SemiTrailer:
          // Semi-trailers follow the same pattern as trailers, with their own pictures and
          // bookmarks.
          if (UseScalesOnVehicle)
          {
            Global.HelpSystemService.SetBookmark(ItrackIIBookMark.ScalesOnSemiTrailer);

            Image = "Images/Setup_SemiTrailerScalesOn.png";
            UseCentreLineTool = false;
            UseTrailerBar = false;
            UseTowbarTool = false;
            ScalesIsReverse = false;

            EnableUseCentreLineTool = false;
            EnableTrailerBar = false;
            EnableTowbarTool = false;

            NextVisible = true;
          }

          if (UseTrailerBar)
          {
            Global.HelpSystemService.SetBookmark(ItrackIIBookMark.SemiTrailerTrailerBar);

            ShowScalesReversed = true;

            UseCentreLineTool = false;
            UseScalesOnVehicle = false;
            UseTowbarTool = false;

            EnableUseCentreLineTool = false;
            EnableScalesOnVehicle = false;
            EnableTowbarTool = false;

            Image = "Images/Setup_SemiTrailerTrailerBar.png";
            NextVisible = true;
          }

          if (UseTowbarTool)
          {
            Global.HelpSystemService.SetBookmark(ItrackIIBookMark.SemiTrailerTool);

            ShowScalesReversed = true;

            UseCentreLineTool = false;
            UseScalesOnVehicle = false;
            UseTrailerBar = false;

            EnableUseCentreLineTool = false;
            EnableScalesOnVehicle = false;
            EnableTrailerBar = false;

            Image = "Images/Setup_SemiTrailerTowbarTool.png";
            NextVisible = true;
          }
          break;
        // A combined vehicle can always continue; the towbar tool only changes the picture, the
        // bookmark and whether reversed scales are offered.
        case VehicleTypes.CombinedVehicle:
          if (UseTowbarTool)
          {
            Global.HelpSystemService.SetBookmark(ItrackIIBookMark.CombinedVehicleSemiTrailerTool);

            ShowScalesReversed = true;

            Image = "Images/Setup_CombinedVehicle_towbartool.png";
          }
          else
          {
            Global.HelpSystemService.SetBookmark(ItrackIIBookMark.CombinedVehicleMeasure);

            Image = "Images/Setup_CombinedVehicle.png";
          }
          NextVisible = true;
          break;
        case VehicleTypes.Articulated:
          {
            Image = "Images/Setup_ArticulatedBusTool.png";
            NextVisible = true;
          }
          break;
        case VehicleTypes.Bus:
        case VehicleTypes.Truck:
          // The bookmark reads the value stored in OrderDetail, which UpdateOrderDetail refreshes
          // from the current choice at the end of this method.
          ItrackIIBookMark setupBookmark = OrderDetail.UseCentreLineTool ? ItrackIIBookMark.MeasureTruckCentreLine : ItrackIIBookMark.MeasureTruck;
          Global.HelpSystemService.SetBookmark(setupBookmark);

          Image = VehicleType == VehicleTypes.Truck ? "Images/Setup_TruckScalesOff.png" : "Images/Setup_BusScalesOff.png";

          if (UseScalesOnVehicle)
          {
            Image = VehicleType == VehicleTypes.Truck ? "Images/Setup_TruckScalesOn.png" : "Images/Setup_BusScalesOn.png";;

            EnableUseCentreLineTool = false;
            EnableMobileScales = false;
            UseCentreLineTool = false;
            // The scales-on-vehicle box stays editable only if another way to weigh exists. For
            // example, with frame scales and neither fixed nor mobile scales this is false ||
            // false, so it stays locked on.
            EnableScalesOnVehicle = HasFixedOrMobileScales() || !Equipment.FrameScales;
          }

          if (UseCentreLineTool)
          {
            Image = VehicleType == VehicleTypes.Truck ? "Images/Setup_TruckCentreLineTool.png" : "Images/Setup_BusCentreLineTool.png";
            EnableScalesOnVehicle = false;
            EnableMobileScales = false;
            UseScalesOnVehicle = false;
          }

          // Mobile scales exclude both the centre line tool and scales on vehicle; Next is shown
          // for bus and truck whichever option is set.
          if (UseMobileScales)
          {
            EnableUseCentreLineTool = false;
            EnableScalesOnVehicle = false;
            UseCentreLineTool = false;
            UseScalesOnVehicle = false;
          }

          NextVisible = true;
          break;
      }

      // Reversed scales are kept only with the centre line tool, trailer bar or towbar tool; in
      // any other case the flag is cleared before it is stored.
      if (ScalesIsReverse)
      {
        if (!UseCentreLineTool && !UseTrailerBar && !UseTowbarTool)
        {
          ScalesIsReverse = false;
        }
      }

      // Stores the resolved choices before the saved-settings lock below, so OrderDetail always
      // matches what is shown.
      UpdateOrderDetail();

      // Disable all checkboxes when there is a saved setting. User can overwite by deleting all measurements using assistant
      if (UseSavedSettings)
      {
        // The Enable flags are set back to true at the top of each pass, so this lock is applied
        // again on every call.
        EnableScalesReversed = false;
        EnableUseCentreLineTool = false;
        EnableScalesOnVehicle = false;
        EnableTrailerBar = false;
        EnableTowbarTool = false;
        EnableMobileScales = false;
      }
    }

    // ------------------------------------------------------

    private bool HasFixedOrMobileScales()
    {
      // True when the equipment has either kind of scales; the setup rules treat the two the same
      // way.
      return Equipment.FixedScales || Equipment.MobileScales;
    }

    // ------------------------------------------------------

    private void Print()
    {
      // Builds a debug line from the stored choices; the first clause is always added, so later
      // clauses get "and". For example, scales on vehicle with reversed scales gives "Scales on
      // vehicle , Scales are reversed ".
      string settings = "";

      if (OrderDetail.UseScalesOnVehicle)
      {
        settings += "Scales on vehicle ";
      }
      else
      {
        settings += "Fixed scales ";
      }

      if (OrderDetail.UseCentreLineTool)
      {
        if (settings != "")
          settings += "and ";
        settings += "Centre line tool ";
      }

      if (OrderDetail.UseTrailerBar)
      {
        if (settings != "")
          settings += "and ";
        settings += "Trailer bar ";
      }

      if (OrderDetail.ScalesIsReverse)
      {
        settings += ", Scales are reversed ";
      }

      Global.Logger.Debug($"{this} Using {settings}");
    }

    void HomeTile_Click(object sender, EventArgs e)
    {
      // Returns to the main menu without saving the choices.
      SwitchMenu(MenuBase.MenuEnum.Main);
    }

    void NextTile_Click(object sender, EventArgs e)
    {
      NextMenu();
    }

    void NextMenu()
    {
      // Derived values: fixed scales are used whenever the vehicle's own scales are not, and the
      // reference is the axle for the centre line tool or scales on vehicle, otherwise the frame.
      // For example, a trailer bar gives UseFixedScales true and ReferenceType Frame.
      OrderDetail.UseFixedScales = !OrderDetail.UseScalesOnVehicle;
      OrderDetail.ReferenceType = OrderDetail.UseCentreLineTool || OrderDetail.UseScalesOnVehicle ? ReferenceType.Axle : ReferenceType.Frame;

      // Saved before the connection check, so the choices persist even when the check fails and
      // the main menu opens instead.
      DbHandler.Instance.SaveOrderDetail(OrderDetail.OrderDetailId, OrderDetail);
      Print();

      // Check if we are connected to the adapter
      if (!MenuUtils.CheckConnection(this, true))
      {
        SwitchMenu(MenuBase.MenuEnum.Main);
        return;
      }

      switch (VehicleType)
      {
        case VehicleTypes.Trailer:
          if (OrderDetail.UseScalesOnVehicle)
          {
            // Sets the flag that makes the next Activate skip this page and go straight to
            // NextMenu.
            Global.SkipMeasureSetup = true;

            SwitchMenu(MenuBase.MenuEnum.RollOneAxle);
          }
          else
          {
            if (OrderDetail.UseTowbarToolFullTrailer)
            {
              SwitchMenu(MenuBase.MenuEnum.MeasureTrailerTowbarTool);
            }
            else
            {
              SwitchMenu(MenuBase.MenuEnum.MeasureTrailerAllAxles);
            }
          }
          break;
        case VehicleTypes.SemiTrailer:
          if (OrderDetail.UseScalesOnVehicle)
          {
            SwitchMenu(MenuBase.MenuEnum.MeasureAllAxles);
          }
          else
          {
            if (OrderDetail.UseTowbarToolSemiTrailer)
            {
              SwitchMenu(MenuBase.MenuEnum.MeasureTrailerTowbarTool);
            }
            else
            {
              SwitchMenu(MenuBase.MenuEnum.MeasureTrailerAllAxles);
            }
          }
          break;
        case VehicleTypes.Articulated:
          SwitchMenu(MenuBase.MenuEnum.MeasureArticulatedAllAxles);
          break;
        case VehicleTypes.CombinedVehicle:
          if (OrderDetail.UseTowbarToolSemiTrailer)
          {
            SwitchMenu(MenuBase.MenuEnum.MeasureCombinedTowbarTool);
          }
          else
          {
            SwitchMenu(MenuBase.MenuEnum.MeasureCombinedAllAxles);
          }
          break;
        case VehicleTypes.Bus:
        case VehicleTypes.Truck:
          if (OrderDetail.UseScalesOnVehicle)
          {
            SwitchMenu(MenuBase.MenuEnum.MeasureAllAxles);
          }
          else
          {
            if (OrderDetail.UseCentreLineTool)
            {
              SwitchMenu(MenuBase.MenuEnum.MeasureFrameCenterLine);
            }
            else
            {
              // The mobile scales choice is read from this control's own flag, because
              // UpdateOrderDetail does not store it in OrderDetail.
              if (UseMobileScales)
              {
                // The setup and all-axles menus are passed to the helper before the mobile scales
                // centring step opens.
                MenuBaseHelper.SetMenus(MenuBase.MenuEnum.MeasureSetup, MenuBase.MenuEnum.MeasureAllAxles);
                SwitchMenu(MenuBase.MenuEnum.CenterMobileScales);
              }
              else
              {
                SwitchMenu(MenuBase.MenuEnum.MeasureAllAxles);
              }
            }
          }
          break;
      }
    }
    void SwitchMenu(MenuBase.MenuEnum menu)
    {
      // Dispatcher.Invoke runs the switch on the UI thread and blocks until it finishes, so
      // SwitchMenu can be called from any thread.
      Dispatcher.Invoke(() => MenuBase.ActivateMenu(menu));
    }
    #endregion

  }
}
