/*
 * Shows the frames and axles of the current order detail as a selectable list, and keeps that list
 * and the order subject's current frame and axle in step. When the control loads it subscribes to
 * events of `_orderSubject`, and Dispose removes those handlers again. UpdateView clears and
 * rebuilds the list from the `dsOrders` tables. It builds either from the vehicle criteria tables
 * merged with the stored frames and axles, or straight from the stored frames and axles. Picking
 * an axle in the list pushes its frame and axle numbers to the order subject, while frame or axle
 * changes raised by the subject move the list's selection. The subject's plugin state decides
 * whether the list accepts selection at all.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using CALVENIA.HomeBase.Data;
using CALVENIA.HomeBase.FrameListView;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Resources;
using CALVENIA.HomeBase.cs;

namespace CALVENIA.HomeBase.Views
{
	public class ViewAxleList : ViewBase
	{
		#region Private Members
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// The only child control; each FrameItem in its FrameItems holds its own AxleItems, and
		/// UpdateView replaces both levels wholesale on every rebuild.
		/// </summary>
		private CALVENIA.HomeBase.FrameListView.FrameListView frameListView1;
		#endregion

		#region Constructors
		public ViewAxleList() : base()
		{

			// Double-buffered user painting with transparent back colour support is switched on
			// before InitializeComponent creates and adds the list.
			this.SetStyle(ControlStyles.UserPaint | 
				ControlStyles.ResizeRedraw | 
				ControlStyles.SupportsTransparentBackColor | 
				ControlStyles.AllPaintingInWmPaint | 
				ControlStyles.DoubleBuffer, true);

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		#endregion

		#region Overrides
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// These handlers were attached in the Load handler; detaching them stops the order
				// subject from calling into a disposed view. Removing a handler that was never
				// added leaves a delegate unchanged, so this is harmless if Load never ran.
				_orderSubject.PluginStateChanged -= new CALVENIA.HomeBase.Data.OrderSubject.PluginStateChangedEventHandler(_orderSubject_PluginStateChanged);
				_orderSubject.OnAxleDataChanged -= new CALVENIA.HomeBase.Data.OrderSubject.AxleDataChangedEventHandler(_orderSubject_OnAxleDataChanged);
				_orderSubject.OnFrameOrAxleFromExternalChanged -= new FrameOrAxleChangedEventHandler(_orderSubject_OnFrameOrAxleChanged);
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region InitializeComponent
		/// <summary>
		/// Docking at child index 0 makes the list dock last, so its Fill takes whatever space
		/// other docked controls leave.
		/// </summary>
		private void InitializeComponent()
		{
			this.frameListView1 = new CALVENIA.HomeBase.FrameListView.FrameListView();
			this.SuspendLayout();
			// 
			// frameListView1
			// 
			this.frameListView1.AutoScroll = true;
			this.frameListView1.BackColor = System.Drawing.Color.Transparent;
			this.frameListView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.frameListView1.DockPadding.All = 2;
			this.frameListView1.ItemHeight = 50;
			this.frameListView1.Location = new System.Drawing.Point(0, 23);
			this.frameListView1.Name = "frameListView1";
			this.frameListView1.Selectable = true;
			this.frameListView1.SelectedIndex = 50;
			this.frameListView1.SelectedItem = null;
			this.frameListView1.Size = new System.Drawing.Size(440, 449);
			this.frameListView1.TabIndex = 1;
			this.frameListView1.SelectionChanged += new CALVENIA.HomeBase.FrameListView.FrameListView.SelectionChangedEventHandler(this.frameListView1_SelectionChanged);
			// 
			// ViewAxleList
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.CaptionText = "Axles";
			this.Controls.Add(this.frameListView1);
			this.Name = "ViewAxleList";
			this.Size = new System.Drawing.Size(440, 472);
			this.Load += new EventHandler(AxleMeasurePane_Load);
			this.Controls.SetChildIndex(this.frameListView1, 0);
			this.ResumeLayout(false);

		}
		#endregion

		#region UpdateView
		/// <summary>
		/// Clears and rebuilds every frame and axle item for the current order detail, then lays
		/// the list out again. With no current detail item nothing is cleared, and the existing
		/// items are simply laid out again. With a current order id of -1 the method returns before
		/// clearing or laying out anything.
		/// </summary>
		public void UpdateView()
		{
			// A running counter across all frames, used only for the displayed text. For frame 1
			// with axles 1 and 2 and frame 2 with axles 1 and 2, the texts are "1" to "4" while
			// the Numbers are 1, 2, 1, 2.
			int AxleTextNum = 0;

			if (_orderSubject.CurrentOrderDetailItem != null)
			{
				if (_orderSubject.CurrentOrderId == -1)
					return;

				Order order = ((IOrders)_orderSubject).Find(_orderSubject.CurrentOrderId);
				Vehicle vehicle = ((IVehicles)_orderSubject).Find(order.VehicleId);

				// Each frame's axle collection is emptied before the frame collection itself is
				// cleared.
				foreach (FrameItem fItem in frameListView1.FrameItems)
					fItem.AxleItems.Clear();

				frameListView1.FrameItems.Clear();

				// A criteria id other than "1" selects the criteria-driven layout; a null or "1"
				// id falls through to building from the stored frames only.
				if (_orderSubject.CurrentOrderDetailItem["VehicleCriteriaId"] != null &&
					_orderSubject.CurrentOrderDetailItem["VehicleCriteriaId"].ToString() != "1")
				{
					// Only the first matching criteria row is used, and an empty match leaves the
					// list empty.
					DataRow[] VehicleCriteriaRows = _orderSubject.dsOrders.VehiclesCriteria.Select("VehicleCriteriaId=" + _orderSubject.CurrentOrderDetailItem["VehicleCriteriaId"].ToString());
					if (VehicleCriteriaRows.Length != 0)
					{
						DataRow VehicleCriteriaRow = VehicleCriteriaRows[0];
						// Frames are sorted by FrameNumber and axles by AxleNumber, so list order
						// follows numbering rather than row order.
						foreach (DataRow FramesCriteriaRow in _orderSubject.dsOrders.FramesCriteria.Select("VehicleCriteriaId=" + VehicleCriteriaRow["VehicleCriteriaId"].ToString(), "FrameNumber")) 
						{
							DataRow[] AxleCriteriaRows = _orderSubject.dsOrders.AxlesCriteria.Select("FrameCriteriaId=" + FramesCriteriaRow["FrameCriteriaId"].ToString(), "AxleNumber");
							FrameItem fItem = new FrameItem();
							foreach (DataRow AxleCriteriaRow in AxleCriteriaRows)
							{
								AxleItem axle = null;
								bool RightHandDrive = Convert.ToBoolean(VehicleCriteriaRow["RightHandDrive"]);
								// The stored integer is cast to AxleTypes; any value without a
								// matching case lands in the default branch.
								AxleTypes AType = (AxleTypes)Convert.ToInt32(AxleCriteriaRow["AxleType"]);
								switch (AType)
								{
									case AxleTypes.PrimarySteering:
										axle = new AxleItemPrimarySteering(fItem);
										// For right-hand drive, the primary steering axle is
										// marked as not steered by the left side. The cast and
										// reassignment only reach that property and leave the same
										// object in `axle`.
										if (RightHandDrive)
										{
											AxleItemPrimarySteering TPSAI = (AxleItemPrimarySteering)axle;
											TPSAI.SteeredByLeftSide = false;
											axle = TPSAI;
										}
										break;
									case AxleTypes.SecondarySteering:
										axle = new AxleItemSecondarySteering(fItem);
										break;
									case AxleTypes.NonSteering:
									case AxleTypes.SecondaryNonSteering:
										axle = new AxleItemNonSteering(fItem);
										break;
									case AxleTypes.Tag:
										axle = new AxleItemTag(fItem);
										break;
									case AxleTypes.NonSteeringIndependent:
										axle = new AxleItemNonSteering(fItem);
										// Independent variants reuse the plain axle item class and
										// only set the independent wheel suspension flag.
										axle.IndependentWheelSuspension = true;
										break;
									case AxleTypes.PrimarySteeringIndependent:
										axle = new AxleItemPrimarySteering(fItem);
										if (RightHandDrive)
										{
											AxleItemPrimarySteering TPSAI = (AxleItemPrimarySteering)axle;
											TPSAI.SteeredByLeftSide = false;
											axle = TPSAI;
										}
										axle.IndependentWheelSuspension = true;
										break;
									case AxleTypes.SecondarySteeringIndependent:
										axle = new AxleItemSecondarySteering(fItem);
										axle.IndependentWheelSuspension = true;
										break;
									case AxleTypes.TagIndependent:
										axle = new AxleItemTag(fItem);
										axle.IndependentWheelSuspension = true;
										break;
									// Track and any unknown type both become non-steering axles
									// with DoubleMountedWheel turned off.
									case AxleTypes.Track:
										axle = new AxleItemNonSteering(fItem);
										(axle as AxleItemNonSteering).DoubleMountedWheel = false;
										axle = axle as AxleItemNonSteering;
										break;
									default:
										axle = new AxleItemNonSteering(fItem);
										(axle as AxleItemNonSteering).DoubleMountedWheel = false;
										axle = axle as AxleItemNonSteering;

										break;
								}
								AxleTextNum++;
								axle.Number = Convert.ToInt32(AxleCriteriaRow["AxleNumber"]);
								axle.Text = AxleTextNum.ToString();
								axle.Frame.Number = Convert.ToInt32(FramesCriteriaRow["FrameNumber"]);
								// Axles built from criteria start disabled; the pass over the
								// stored axle rows below enables those that have matching data.
								axle.Enabled = false;
								axle.Driven = Convert.ToBoolean(AxleCriteriaRow["Driven"]);
								fItem.AxleItems.Add(axle);
							}
							frameListView1.FrameItems.Add(fItem);
						}
						// Only frames of this order detail with Adjustment=0 are merged, in
						// FrameNumber order.
						DataRow[] FrameRows = _orderSubject.dsOrders.Frames.Select("OrderDetailId=" + _orderSubject.CurrentOrderDetailItem["OrderDetailId"].ToString() + " AND Adjustment=0", "FrameNumber");
						// Walks FrameRows in step with the frame items, both sorted by frame
						// number, so each frame item is compared against the current stored row.
						int fIndex = 0;
						if (FrameRows.Length != 0)
						{
							foreach (FrameItem fItem in frameListView1.FrameItems)
							{
								// A stored row is merged only when its frame number equals the
								// frame item's Number; otherwise the item is skipped and the same
								// row is tried against the next item.
								if (Convert.ToInt32(FrameRows[fIndex]["FrameNumber"]) == fItem.Number)
								{
									DataRow[] AxleRows = _orderSubject.dsOrders.Axles.Select("FrameId=" + FrameRows[fIndex]["FrameId"].ToString(), "AxleNumber");
									foreach (DataRow AxleRow in AxleRows)
									{
										// A stored axle numbered past the end of the criteria
										// axles is appended as an enabled axle. For example, with
										// 2 criteria axles, a stored AxleNumber of 3 gives 3 > 2,
										// and a third item is added.
										if (Convert.ToInt32(AxleRow["AxleNumber"]) > fItem.AxleItems.Count)
										{
											AxleItem axle = null;
											AxleTypes AType2 = (AxleTypes)Convert.ToInt32(AxleRow["AxleType"]);
											switch (AType2)
											{
												case AxleTypes.PrimarySteering:
													axle = new AxleItemPrimarySteering(fItem);
													if (vehicle.RightHandDrive)
													{
														AxleItemPrimarySteering TPSAI = (AxleItemPrimarySteering)axle;
														TPSAI.SteeredByLeftSide = false;
														axle = TPSAI;
													}
													break;
												case AxleTypes.SecondarySteering:
													axle = new AxleItemSecondarySteering(fItem);
													break;
												case AxleTypes.NonSteering:
												case AxleTypes.SecondaryNonSteering:
													axle = new AxleItemNonSteering(fItem);
													break;
												case AxleTypes.Tag:
													axle = new AxleItemTag(fItem);
													break;
												case AxleTypes.NonSteeringIndependent:
													axle = new AxleItemNonSteering(fItem);
													axle.IndependentWheelSuspension = true;
													break;
												case AxleTypes.PrimarySteeringIndependent:
													axle = new AxleItemPrimarySteering(fItem);
													axle.IndependentWheelSuspension = true;
													break;
												case AxleTypes.SecondarySteeringIndependent:
													axle = new AxleItemSecondarySteering(fItem);
													axle.IndependentWheelSuspension = true;
													break;
												case AxleTypes.TagIndependent:
													axle = new AxleItemTag(fItem);
													axle.IndependentWheelSuspension = true;
													break;
												case AxleTypes.Track:
												default:
													axle = new AxleItemNonSteering(fItem);
													(axle as AxleItemNonSteering).DoubleMountedWheel = false;
													break;
											}
											AxleTextNum++;
											axle.Text = AxleTextNum.ToString();
											axle.Number = Convert.ToInt32(AxleRow["AxleNumber"]);
											axle.Enabled = true;
											axle.Driven = Convert.ToBoolean(AxleRow["Driven"]);
											fItem.AxleItems.Add(axle);
										}
										// Enables every axle item of this frame whose axle number
										// and frame number both match the stored row.
										foreach (AxleItem aItem in fItem.AxleItems)
										{
											if (aItem.Number == Convert.ToInt32(AxleRow["AxleNumber"]) &&
												aItem.Frame.Number == Convert.ToInt32(FrameRows[fIndex]["FrameNumber"]))
											{
												aItem.Enabled = true;
											}
										}
									}
									// Advances to the next stored row only after a match; on the
									// last row fIndex stays put, so later frame items are compared
									// against that same row.
									if (fIndex + 1 < FrameRows.Length)
										fIndex++;
								}
							}
						}
					}

				}
				else
				{
					// Without criteria, each stored frame of the detail with Adjustment=0 becomes
					// a frame item, and all of its axles are enabled.
					foreach (DataRow FrameRow in _orderSubject.dsOrders.Frames.Select("OrderDetailId=" + _orderSubject.CurrentOrderDetailItem["OrderDetailId"].ToString() + " AND Adjustment=0", "FrameNumber"))
					{
						int fNum = Convert.ToInt32(FrameRow["FrameNumber"]);
						// Frames numbered 101 or higher are left out of the list.
						if (fNum < 101)
						{
							FrameItem fItem = new FrameItem();
							fItem.Number = fNum;
							foreach (DataRow AxleRow in _orderSubject.dsOrders.Axles.Select("FrameId=" + FrameRow["FrameId"].ToString(), "AxleNumber"))
							{
								AxleItem axle = null;
								switch ((AxleTypes)Convert.ToInt32(AxleRow["AxleType"]))
								{
									case AxleTypes.PrimarySteering:
										axle = new AxleItemPrimarySteering(fItem);
										if (vehicle.RightHandDrive)
										{
											AxleItemPrimarySteering TPSAI = (AxleItemPrimarySteering)axle;
											TPSAI.SteeredByLeftSide = false;
											axle = TPSAI;
										}
										break;
									case AxleTypes.SecondarySteering:
										axle = new AxleItemSecondarySteering(fItem);
										break;
									case AxleTypes.NonSteering:
									case AxleTypes.SecondaryNonSteering:
										axle = new AxleItemNonSteering(fItem);
										break;
									case AxleTypes.Tag:
										axle = new AxleItemTag(fItem);
										break;
									case AxleTypes.NonSteeringIndependent:
										axle = new AxleItemNonSteering(fItem);
										axle.IndependentWheelSuspension = true;
										break;
									case AxleTypes.PrimarySteeringIndependent:
										axle = new AxleItemPrimarySteering(fItem);
										axle.IndependentWheelSuspension = true;
										break;
									case AxleTypes.SecondarySteeringIndependent:
										axle = new AxleItemSecondarySteering(fItem);
										axle.IndependentWheelSuspension = true;
										break;
									case AxleTypes.TagIndependent:
										axle = new AxleItemTag(fItem);
										axle.IndependentWheelSuspension = true;
										break;
									case AxleTypes.Track:
									default:
										axle = new AxleItemNonSteering(fItem);
										(axle as AxleItemNonSteering).DoubleMountedWheel = false;
										break;
								}
								AxleTextNum++;
								axle.Text = AxleTextNum.ToString();
								axle.Number = Convert.ToInt32(AxleRow["AxleNumber"]);
								axle.Enabled = true;
								axle.Driven = Convert.ToBoolean(AxleRow["Driven"]);
								fItem.AxleItems.Add(axle);
							}
							frameListView1.FrameItems.Add(fItem);
						}
					}
				}
			}

			// Runs after every rebuild so the list positions the new items.
			frameListView1.LayoutSections();
		}
		#endregion

		#region _orderSubject_OnOrderDetailsDataChanged
		/// <summary>
		/// Rebuilding clears the list and its selection, so the subject's current frame and axle
		/// are applied again afterwards.
		/// </summary>
		private void _orderSubject_OnOrderDetailsDataChanged(object sender, EventArgs e)
		{
			UpdateView();
			frameListView1.SetSelectedFrameAndAxle(_orderSubject.CurrentFrameNumber, _orderSubject.CurrentAxleNumber);
		}
		#endregion

		#region _orderSubject_OnOrderDetailsPositionChanged
		/// <summary>
		/// Same sequence as a data change: rebuild first, then restore the selection from the
		/// subject.
		/// </summary>
		private void _orderSubject_OnOrderDetailsPositionChanged(object sender, EventArgs e)
		{
			UpdateView();
			frameListView1.SetSelectedFrameAndAxle(_orderSubject.CurrentFrameNumber, _orderSubject.CurrentAxleNumber);
		}
		#endregion

		#region _orderSubject_OnAxleDataChanged
		/// <summary>
		/// Empty handler; it gives the subscription in the Load handler and the removal in Dispose
		/// a target.
		/// </summary>
		private void _orderSubject_OnAxleDataChanged(object sender, EventArgs e)
		{
		}
		#endregion

		#region _orderSubject_OnFrameOrAxleChanged
		/// <summary>
		/// Only moves the selection; the items themselves are not rebuilt.
		/// </summary>
		private void _orderSubject_OnFrameOrAxleChanged(object sender, EventArgs e)
		{
			frameListView1.SetSelectedFrameAndAxle(_orderSubject.CurrentFrameNumber, _orderSubject.CurrentAxleNumber);			
		}
		#endregion

		#region frameListView1_SelectionChanged
		/// <summary>
		/// frameListView1_SelectionChanged:
		/// When the selected FrameItem and AxleItem changed in the list view the currently
		/// selected frame number and axle number of the order subject is set.  This change
		/// is pushed to all listeners.
		/// </summary>
		/// <param name="item"></param>
		private void frameListView1_SelectionChanged(BaseItem item)
		{
			// Selecting a frame row alone sends nothing; only axle items update the subject.
			if (item is AxleItem)
			{
				AxleItem axle = item as AxleItem;
				_orderSubject.SetFrameAndAxleFromHomeBase(axle.Frame.Number, axle.Number);
			}
		}
		#endregion

		#region AxleMeasurePane_Load
		/// <summary>
		/// Subscriptions happen when the control loads, not in the constructor. The refresh event
		/// is subscribed here along with the three that Dispose removes.
		/// </summary>
		private void AxleMeasurePane_Load(object sender, EventArgs e)
		{
			_orderSubject.PluginStateChanged += new CALVENIA.HomeBase.Data.OrderSubject.PluginStateChangedEventHandler(_orderSubject_PluginStateChanged);
			_orderSubject.OnAxleDataChanged += new CALVENIA.HomeBase.Data.OrderSubject.AxleDataChangedEventHandler(_orderSubject_OnAxleDataChanged);
			_orderSubject.OnFrameOrAxleFromExternalChanged += new FrameOrAxleChangedEventHandler(_orderSubject_OnFrameOrAxleChanged);
			_orderSubject.RefreshAxleListView += new CALVENIA.HomeBase.Data.OrderSubject.RefreshAxleListEventHandler(_orderSubject_RefreshAxleListView);
		}
		#endregion

		#region _orderSubject_PluginStateChanged
		/// <summary>
		/// View state makes the list read-only for selection; Loading, Edit and New allow
		/// selection; any other state leaves the current setting unchanged.
		/// </summary>
		private void _orderSubject_PluginStateChanged(object sender, EventArgs e)
		{
			switch (_orderSubject.PluginState)
			{
				case PluginStateType.Loading:
					this.frameListView1.Selectable = true;
					break;
				case PluginStateType.View:
					this.frameListView1.Selectable = false;
					break;
				case PluginStateType.Edit:
					this.frameListView1.Selectable = true;
					break;
				case PluginStateType.New:
					this.frameListView1.Selectable = true;
					break;
				default:
					break;
			}
		}
		#endregion

		#region LoadData / SaveData / CancelCurrentEdit
		/// <summary>
		/// Loading data for this view means rebuilding the list from the current order detail.
		/// </summary>
		public override void LoadData()
		{
			this.UpdateView();
		}

		/// <summary>
		/// These overrides do nothing: the list writes nothing to the data set and only passes its
		/// selection to the order subject.
		/// </summary>
		public override void SaveData()
		{
		}

		public override void CancelCurrentEdit()
		{
		}

		public override void EndCurrentEdit()
		{
		}
		#endregion

		#region OnTranslate
		/// <summary>
		/// Runs the base translation first, then sets the caption from the localized resource
		/// string.
		/// </summary>
		protected override void OnTranslate()
		{
			base.OnTranslate();
			CaptionText = Strings.View_AxleListTitle;
		}
		#endregion

		#region _orderSubject_RefreshAxleListView
		/// <summary>
		/// Rebuilds the list without reapplying the subject's current frame and axle selection.
		/// </summary>
		private void _orderSubject_RefreshAxleListView(object sender, EventArgs e)
		{
			UpdateView();
		}
		#endregion
	}
}
