/*
 * Builds the wheel alignment report pages for the current order. It looks up the vehicle and its
 * frame criteria, pairs each criteria axle with its measured axle before and after adjustment, and
 * wraps each pair in a content model that is kept only if it holds values. The kept content is
 * then split into pages. The full constructor must run these steps in order: LoadData fills the
 * flat lists that GenerateContent walks, and GeneratePages sets the header title before each batch
 * is paginated.
 */
using CALVENIA.CommonReport;
using CALVENIA.Homebase.Reports.Models;
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.Interfaces;
using System.Linq;
using System.Collections.Generic;

namespace CALVENIA.WheelAlignmentReport
{
	/// <summary>
	/// The wheel alignment pages of one report type (graphic, separate or text), for the steering
	/// or the non-steering values of every axle of the current order.
	/// </summary>
	internal class WheelAlignmentReportModel : ReportModel
	{
		/// <summary>
		/// Only passes the report type on; no data is loaded and no pages are built.
		/// </summary>
		public WheelAlignmentReportModel(ReportTypes reportType) : base(reportType)
		{
		}

		public WheelAlignmentReportModel(CommonHeaderModel header, FooterModel footer, ReportTypes reportType, bool steering, bool display) : base(reportType)
		{
			_translation = Global.Translation;
			_orderSubject = Global.OrderSubject;
			Display = display;
			_header = header;
			_footer = footer;
			_reportType = reportType;
			_steering = steering;

			LoadData();
			GenerateContent();
			// With no content in either list, no side axle list or pages are built.
			if (_contents.Count == 0 && _contentsAfter.Count == 0)
				return;
			GenerateSideAxleList();
			GeneratePages();
			// Reached only when at least one content list has items; otherwise IsAvailable is left
			// as the base sets it.
			IsAvailable = HasData;
		}

		void LoadData()
		{
			// Each lookup uses the result of the one before: order, then vehicle, then vehicle
			// criteria, then frame criteria.
			Order order = _orderSubject.Orders.Find(_orderSubject.CurrentOrderId);
			_vehicle = _orderSubject.Vehicles.Find(order.VehicleId);
			VehicleCriteria criteria = _orderSubject.VehiclesCriteria.Find(_vehicle.VehicleCriteriaId);
			_criteriaFrames = _orderSubject.FramesCriteria.FindByVehicle(criteria.VehicleCriteriaId);

			// Lists the criteria axles frame by frame in _criteriaFrames order, the same order
			// that GenerateAxleList and GenerateSideAxleList follow.
			foreach (FrameCriteria criteriaFrame in _criteriaFrames)
				CriteriaAxlesFlat.AddRange(_orderSubject.AxlesCriteria.FindByFrame(criteriaFrame.FrameCriteriaId));

			// Adjustment 0 gives the axles paired with the before-adjustment batch and 1 those
			// paired with the after batch.
			AxlesBeforeFlat = GenerateAxleList(0);
			AxlesAfterFlat = GenerateAxleList(1);
		}

		private void GenerateContent()
		{
			// The three flat lists are walked by the shared index i, so entry i in each describes
			// the same axle.
			int i = 0;
			foreach (AxleCriteria axleCr in CriteriaAxlesFlat)
			{
				// ElementAtOrDefault would give null past the end of a list, but GenerateAxleList
				// adds one axle for each criteria axle, so both lists are as long as
				// CriteriaAxlesFlat.
				Axle before = AxlesBeforeFlat.ElementAtOrDefault(i), after = AxlesAfterFlat.ElementAtOrDefault(i);
				switch (_reportType)
				{
					// Text reports keep an axle only when it has alignment values; the steering
					// flag is ignored.
					case ReportTypes.TextOnly:
						WheelAlignmentContentModel tra = new WheelAlignmentContentModel(typeof(WheelAlignmentTextContent), i, axleCr, before, after);
						if (tra.HasWheelAlignmentValues())
							_contents.Add(tra);
						break;
					case ReportTypes.GraphicsOnly:
						// Plain graphic pages need alignment values, while steering pages need
						// steering values.
						if (!_steering)
						{
							WheelAlignmentContentModel cdrR = new WheelAlignmentContentModel(typeof(WheelAlignmentContent), i, axleCr, before, after);
							if (cdrR.HasWheelAlignmentValues())
								_contents.Add(cdrR);
						}
						else
						{
							WheelAlignmentContentModel sa = new WheelAlignmentContentModel(typeof(SteeringAngleContent), i, axleCr, before, after);
							if (sa.HasSteeringValues())
								_contents.Add(sa);
						}
						break;
					case ReportTypes.SeparateReport:
						if (_steering)
						{
							// Each axle is split into a before-only model and an after-only model,
							// with null for the other side, so each is kept or dropped on its own.
							// Steering models must hold both kinds of values.
							WheelAlignmentContentModel saO = new WheelAlignmentContentModel(typeof(SteeringAngleContent), i, axleCr, before, null);
							WheelAlignmentContentModel saA = new WheelAlignmentContentModel(typeof(SteeringAngleContent), i, axleCr, null, after);
							if (saO.HasWheelAlignmentValues() && saO.HasSteeringValues())
								_contents.Add(saO);
							if (saA.HasWheelAlignmentValues() && saA.HasSteeringValues())
								_contentsAfter.Add(saA);
						}
						else
						{
							WheelAlignmentContentModel cdrO = new WheelAlignmentContentModel(typeof(WheelAlignmentContent), i, axleCr, before, null);
							WheelAlignmentContentModel cdrA = new WheelAlignmentContentModel(typeof(WheelAlignmentContent), i, axleCr, null, after);
							if (cdrO.HasWheelAlignmentValues())
								_contents.Add(cdrO);
							if (cdrA.HasWheelAlignmentValues())
								_contentsAfter.Add(cdrA);
						}
						break;
				}
				i++;
			}
		}

		/// <summary>
		/// For each criteria frame, finds the measured frame with the same frame number in the
		/// order's first detail at this adjustment. For each criteria axle it then finds the
		/// measured axle with the same number. A missing detail, frame or axle adds a placeholder
		/// axle, so entries stay aligned with the criteria axles.
		/// </summary>
		private List<Axle> GenerateAxleList(int adjustment)
		{
			Order order = _orderSubject.Orders.Find(_orderSubject.CurrentOrderId);
			OrderDetail detail = _orderSubject.OrderDetails.FindByOrder(order.OrderId).FirstOrDefault();

			List<Axle> axles = new List<Axle>();
			foreach (FrameCriteria criteriaFrame in _criteriaFrames)
			{
				Frame frame = detail == null ? null : _orderSubject.Frames.FindFrames(detail.OrderDetailId, adjustment).FirstOrDefault(x => x.FrameNumber == criteriaFrame.FrameNumber);
				Axle[] measured = frame == null ? new Axle[0] : _orderSubject.Axles.FindAxles(frame.FrameId);
				foreach (AxleCriteria axleCr in _orderSubject.AxlesCriteria.FindByFrame(criteriaFrame.FrameCriteriaId))
					axles.Add(measured.FirstOrDefault(x => x.AxleNumber == axleCr.AxleNumber) ?? AxleWithNoValues());
			}
			return axles;
		}

		private Axle AxleWithNoValues()
		{
			// Each listed value is set to -100000, the same number that
			// LaserAMFrameUtils.NoPermanentFramePointReadValue gives an unread value.
			return new Axle()
			{
				AxleNumber = -100000,
				OutOfSquare = -100000,
				TwinSteer = -100000,
				Toot20Left = -100000,
				Toot20Right = -100000,
				TootMaxLeft = -100000,
				TootMaxRight = -100000,
				TotalToe = -100000,
				AxlePlay = -100000
			};
		}

		/// <summary>
		/// AxleIndex runs on across all frames, while FrameNumber is the zero-based position of the
		/// frame in _criteriaFrames.
		/// </summary>
		private void GenerateSideAxleList()
		{
			SideAxleList = new List<VectorAxleList.AxleModel>();
			int counter = 0, frameNumber = 0;
			foreach (FrameCriteria fra in _criteriaFrames)
			{
				foreach (AxleCriteria ax in _orderSubject.AxlesCriteria.FindByFrame(fra.FrameCriteriaId))
				{
					// IsRightSteer comes from the vehicle, so it is the same for every axle. The
					// axle type cast maps enum values by number.
					SideAxleList.Add(new VectorAxleList.AxleModel()
					{
						AxleIndex = counter++,
						IsDriven = ax.Driven,
						FrameNumber = frameNumber,
						AxleType = (VectorAxle.Axle.EnumAxleType)ax.AxleType,
						IsRightSteer = _vehicle.RightHandDrive
					});
				}
				frameNumber++;
			}
		}

		private void GeneratePages()
		{
			switch (_reportType)
			{
				case ReportTypes.TextOnly:
					_header.ReportType = _translation.ReportTextTitle;
					GenerateTextReportPageContent(_contents);
					break;
				case ReportTypes.GraphicsOnly:
					_header.ReportType = _steering ? _translation.Steering : _translation.ReportGraphicTitle;
					// Graphic and separate reports place 4 axles on each page.
					GeneratePageContent(4, _contents);
					break;
				case ReportTypes.SeparateReport:
					// Both batches use the same header model with different titles.
					string title = _steering ? _translation.Steering : _translation.ReportSeperateTitle;
					_header.ReportType = title + " " + _translation.String_BeforeAdjustment;
					GeneratePageContent(4, _contents);
					// The after batch uses the same header model, retitled after the before pages
					// are made.
					_header.ReportType = title + " " + _translation.String_AfterAdjustment;
					GeneratePageContent(4, _contentsAfter);
					break;
			}
		}

		/// <summary>
		/// Splits contents into pages of contentPerPage items; 9 items with 4 per page give pages of
		/// 4, 4 and 1. An empty list adds no page.
		/// </summary>
		private void GeneratePageContent(int contentPerPage, List<WheelAlignmentContentModel> contents)
		{
			PageModel page = new PageModel(_header, _footer);
			int perpagecounter = 0;
			foreach (WheelAlignmentContentModel item in contents)
			{
				page.AddContent(item);
				perpagecounter++;
				if (perpagecounter == contentPerPage)
				{
					AddPage(page);
					page = new PageModel(_header, _footer);
					perpagecounter = 0;
				}
			}
			if (perpagecounter > 0)
				AddPage(page);
		}

		/// <summary>
		/// Splits text items into pages of at most 50 lines, counting each item's value rows plus 5
		/// (axle title, white space); an item that overflows starts the next page.
		/// </summary>
		private void GenerateTextReportPageContent(List<WheelAlignmentContentModel> contents)
		{
			PageModel page = new PageModel(_header, _footer);
			int lineCount = 0;
			foreach (WheelAlignmentContentModel item in contents)
			{
				// Example: items of 20, 20 and 15 value rows bring the count to 25, 50 and 70
				// lines. The third item goes past 50, so the first two fill one page and the third
				// starts the next page at 20 lines.
				lineCount += item.CountTextReportValueRows() + 5;
				if (lineCount > 50)
				{
					AddPage(page);
					page = new PageModel(_header, _footer);
					// The count restarts with the item's own lines, because the item goes onto the
					// new page.
					lineCount = item.CountTextReportValueRows() + 5;
				}
				page.AddContent(item);
			}
			// A non-empty list always ends with its last page, even when that page is only partly
			// filled.
			if (contents.Count > 0)
				AddPage(page);
		}

		public List<VectorAxleList.AxleModel> SideAxleList { get; set; }

		private CommonHeaderModel _header;
		private FooterModel _footer;
		private ReportTypes _reportType;
		private bool _steering;
		private IOrderSubject _orderSubject;
		/// <summary>
		/// Holds the single batch of text and graphic reports, or the before-adjustment batch of
		/// separate reports; _contentsAfter holds only the after batch.
		/// </summary>
		private List<WheelAlignmentContentModel> _contents = new List<WheelAlignmentContentModel>();
		private List<WheelAlignmentContentModel> _contentsAfter = new List<WheelAlignmentContentModel>();
		private FrameCriteria[] _criteriaFrames;

		private List<AxleCriteria> CriteriaAxlesFlat = new List<AxleCriteria>();
		private List<Axle> AxlesBeforeFlat = new List<Axle>();
		private List<Axle> AxlesAfterFlat = new List<Axle>();
		private Vehicle _vehicle;
		private dynamic _translation;
	}
}
