/*
 * Builds the pages of a wheel alignment or steering report for the current order, in one of three
 * layouts: text, graphic, or separate before-and-after pages. The constructor runs the whole
 * pipeline in a fixed order. LoadData flattens the vehicle's axle criteria and the measured axles
 * for both adjustment stages into three lists that line up by position. GenerateContent then turns
 * each position into content models, and GeneratePages splits those models across pages. The
 * header object is shared by every page, and its title is reset before each page run.
 */
using CALVENIA.Homebase.Reports.Models;
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;
using System.Linq;
using System.Collections.Generic;

namespace CALVENIA.HomeBase.Reports.WheelAlignment
{
	internal class WheelAlignmentReportModel : CALVENIA.Homebase.Reports.Models.ReportModel
	{
		public WheelAlignmentReportModel(CustomHeaderModel header, FooterModel footer, ReportTypes reportType, bool steering, bool display) : base(reportType)
		{
			_translation = ServiceManager.Services.Service<ILanguageService>().Translate;
			_orderSubject = ServiceManager.Services.Service<ICommandService>().OrderSubject;
			Display = display;
			_header = header;
			_footer = footer;
			_reportType = reportType;
			_steering = steering;

			// The order matters here: GenerateContent and GenerateSideAxleList read the lists that
			// LoadData fills.
			LoadData();
			GenerateContent();
			// When no axle produced content, the method returns before building pages, so no pages
			// are added and SideAxleList stays null.
			if (_contents.Count == 0 && _contentsAfter.Count == 0)
				return;
			GenerateSideAxleList();
			GeneratePages();
		}

		void LoadData()
		{
			IHomeBaseConfiguration homeBase = ServiceManager.Services.Service<IConfigurationService>().HomeBaseConfiguration;
			Order order = _orderSubject.Orders.Find(_orderSubject.CurrentOrderId);
			OrderDetail detail = _orderSubject.OrderDetails.FindByOrder(order.OrderId).FirstOrDefault();
			_vehicle = _orderSubject.Vehicles.Find(order.VehicleId);
			VehicleCriteria criteria = _orderSubject.VehiclesCriteria.Find(_vehicle.VehicleCriteriaId);
			VehicleCriteria criteria3 = _orderSubject.VehiclesCriteria.Find(criteria.VehicleCriteriaId);
			// Frames are looked up by the id on criteria3, which was itself found through the
			// vehicle's criteria id.
			_criteriaFrames = _orderSubject.FramesCriteria.FindByVehicle(criteria3.VehicleCriteriaId);

			// Axle criteria are appended frame by frame, so their order matches what
			// GenerateAxleList and GenerateSideAxleList produce.
			foreach (FrameCriteria criteriaFrame in _criteriaFrames)
				CriteriaAxlesFlat.AddRange(_orderSubject.AxlesCriteria.FindByFrame(criteriaFrame.FrameCriteriaId));

			// Adjustment 0 gives the before-adjustment measurements and 1 gives the
			// after-adjustment ones. Each list either lines up one-to-one with CriteriaAxlesFlat
			// or is empty.
			AxlesBeforeFlat = GenerateAxleList(0);
			AxlesAfterFlat = GenerateAxleList(1);
		}

		private void GenerateContent()
		{
			// i is the shared position into all three flat lists. ElementAtOrDefault yields null
			// wherever a measured list is shorter, for example when the order has no detail.
			int i = 0;

			foreach (AxleCriteria axleCr in CriteriaAxlesFlat)
			{
				switch (_reportType)
				{
					case ReportTypes.Text:
						WheelAlignmentContentModel tra = new WheelAlignmentContentModel(typeof(WheelAlignmentTextContent), i,
							CriteriaAxlesFlat.ElementAtOrDefault(i), AxlesBeforeFlat.ElementAtOrDefault(i), AxlesAfterFlat.ElementAtOrDefault(i));
						if (tra.HasWheelAlignmentValues())
						{
							_contents.Add(tra);
						}
						break;
					case ReportTypes.Report:
						// Report mode builds one model per axle, either an alignment model or a
						// steering model, depending on the flag.
						if (!_steering)
						{
							WheelAlignmentContentModel cdrR = new WheelAlignmentContentModel(typeof(WheelAlignmentContent), i,
								CriteriaAxlesFlat.ElementAtOrDefault(i), AxlesBeforeFlat.ElementAtOrDefault(i), AxlesAfterFlat.ElementAtOrDefault(i));
							if (cdrR.HasWheelAlignmentValues())
							{
								_contents.Add(cdrR);
							}
						}
						if (_steering)
						{
							WheelAlignmentContentModel sa = new WheelAlignmentContentModel(typeof(SteeringAngleContent), i,
								CriteriaAxlesFlat.ElementAtOrDefault(i), AxlesBeforeFlat.ElementAtOrDefault(i), AxlesAfterFlat.ElementAtOrDefault(i));
							// Steering content is kept on its steering values alone. This differs
							// from Separate mode, which also requires alignment values.
							if (sa.HasSteeringValues())
							{
								_contents.Add(sa);
							}
						}
						break;
					case ReportTypes.Separate:
						if (_steering)
						{
							//Steering
							WheelAlignmentContentModel saO = new WheelAlignmentContentModel(typeof(SteeringAngleContent), i,
								CriteriaAxlesFlat.ElementAtOrDefault(i), AxlesBeforeFlat.ElementAtOrDefault(i), null);

							WheelAlignmentContentModel saA = new WheelAlignmentContentModel(typeof(SteeringAngleContent), i,
								CriteriaAxlesFlat.ElementAtOrDefault(i), null, AxlesAfterFlat.ElementAtOrDefault(i));
							if (saO.HasWheelAlignmentValues() && saO.HasSteeringValues())
							{
								_contents.Add(saO);
							}
							if (saA.HasWheelAlignmentValues() && saA.HasSteeringValues())
							{
								_contentsAfter.Add(saA);
							}
						}
						if (!_steering)
						{
							//Normal
							WheelAlignmentContentModel cdrO = new WheelAlignmentContentModel(typeof(WheelAlignmentContent), i,
								CriteriaAxlesFlat.ElementAtOrDefault(i), AxlesBeforeFlat.ElementAtOrDefault(i), null);
							WheelAlignmentContentModel cdrA = new WheelAlignmentContentModel(typeof(WheelAlignmentContent), i,
								CriteriaAxlesFlat.ElementAtOrDefault(i), null, AxlesAfterFlat.ElementAtOrDefault(i));
							if (cdrO.HasWheelAlignmentValues())
							{
								_contents.Add(cdrO);
							}
							if (cdrA.HasWheelAlignmentValues())
							{
								_contentsAfter.Add(cdrA);
							}
						}
						break;
				}
				i++;
			}
		}

		/// <summary>
		/// Returns measured axles in the same order as CriteriaAxlesFlat. For example, with
		/// criteria frames of 2 and 3 axles and the second frame not measured, it returns 5
		/// entries, the last 3 being placeholders.
		/// </summary>
		private List<Axle> GenerateAxleList(int adjustment)
		{
			Order order = _orderSubject.Orders.Find(_orderSubject.CurrentOrderId);
			OrderDetail detail = _orderSubject.OrderDetails.FindByOrder(order.OrderId).FirstOrDefault();

			List<Axle> axles = new List<Axle>();
			if (detail == null)
				return axles;

			foreach (FrameCriteria criteriaFrame in _criteriaFrames)
			{
				//Select correct Frame
				Frame frame = _orderSubject.Frames.FindFrames(detail.OrderDetailId, adjustment).Where(x => x.FrameNumber == criteriaFrame.FrameNumber).FirstOrDefault();
				AxleCriteria[] axleCriteria = _orderSubject.AxlesCriteria.FindByFrame(criteriaFrame.FrameCriteriaId);

				if (frame != null)
				{
					List<Axle> frameAxles = new List<Axle>();
					frameAxles.AddRange(_orderSubject.Axles.FindAxles(frame.FrameId));


					foreach (AxleCriteria axleCr in axleCriteria) //for every axle
					{
						// A missing axle is replaced by a placeholder rather than skipped, so
						// later positions stay aligned with their criteria.
						Axle axle = frameAxles.Find(x => x.AxleNumber == axleCr.AxleNumber);
						if (axle != null) {
							axles.Add(axle);
						} else {
							axles.Add(AxleWithNoValues());
						}
					}
				} else {
					foreach (AxleCriteria axleCr in axleCriteria) //for every axle
					{
						axles.Add(AxleWithNoValues());
					}
				}
			}

			return axles;
		}

		/// <summary>
		/// Creates a placeholder axle whose listed fields all hold -100000.
		/// </summary>
		private Axle AxleWithNoValues()
		{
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

		private void GenerateSideAxleList()
		{
			SideAxleList = new List<VectorAxleList.AxleModel>();
			// counter runs across all frames, while frameNumber is the zero-based position of the
			// criteria frame, not its FrameNumber. For frames with 2 and 1 axles, this gives
			// indices 0, 1, 2 and frame numbers 0, 0, 1.
			int counter = 0, frameNumber = 0;
			foreach (FrameCriteria fra in _criteriaFrames)
			{
				foreach (AxleCriteria ax in _orderSubject.AxlesCriteria.FindByFrame(fra.FrameCriteriaId))
				{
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
				case ReportTypes.Text:
					// The header title is assigned before each page run, because pages are built
					// with the same _header instance.
					_header.ReportType = _translation.ReportTextTitle;
					GenerateTextReportPageContent(_contents);
					break;
				case ReportTypes.Report:
					if (!_steering)
					{
						_header.ReportType = _translation.ReportGraphicTitle;
						GeneratePageContent(4, _contents);
					}

					if (_steering)
					{
						_header.ReportType = _translation.Steering;
						GeneratePageContent(4, _contents);
					}
					break;
				case ReportTypes.Separate:
					//Wheel Alignment
					if (!_steering)
					{
						// Separate mode emits all before pages first, then all after pages, each
						// run under its own title.
						_header.ReportType = _translation.ReportSeperateTitle + " " + _translation.String_BeforeAdjustment;
						GeneratePageContent(4, _contents);

						_header.ReportType = _translation.ReportSeperateTitle + " " + _translation.String_AfterAdjustment;
						GeneratePageContent(4, _contentsAfter);
						// This break ends the case, so the steering block below only runs when
						// _steering is true.
						break;
					}

					if (_steering)
					{
						_header.ReportType = _translation.Steering + " " + _translation.String_BeforeAdjustment;
						GeneratePageContent(4, _contents);

						_header.ReportType = _translation.Steering + " " + _translation.String_AfterAdjustment;
						GeneratePageContent(4, _contentsAfter);
						break;
					}
					break;
			}
		}

		/// <summary>
		/// Fills pages with up to contentPerPage items each. For example, 9 items at 4 per page
		/// give pages of 4, 4 and 1. An empty list adds no page.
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
			//Last page
			if (perpagecounter > 0)
			{
				AddPage(page);
			}
		}

		/// <summary>
		/// Fills pages on a 50-line budget, counting each item as its value rows plus 5. For
		/// example, items with 20, 20 and 15 rows reach 25, then 50, which still fits; the third
		/// pushes the total to 70, so it starts a new page with a count of 20.
		/// </summary>
		private void GenerateTextReportPageContent(List<WheelAlignmentContentModel> contents)
		{
			PageModel page = new PageModel(_header, _footer);
			int lineCount = 0, pageCount = 0;
			foreach (WheelAlignmentContentModel item in contents)
			{
				// This counter counts items, not pages. It only decides whether a final page is
				// added.
				pageCount++;

				lineCount += item.CountTextReportValueRows() + 5; //We get the rows, + 5 for extra stuff (axle title, white space etc)
				if (lineCount > 50)
				{
					AddPage(page);
					page = new PageModel(_header, _footer);
					page.AddContent(item);
					lineCount = item.CountTextReportValueRows() + 5;
				}
				else
				{
					page.AddContent(item);
				}
			}
			if (pageCount > 0)
			{
				AddPage(page);
			}
		}

		/// <summary>
		/// Holds one entry per axle criterion in frame order. It is null if the constructor
		/// returned early.
		/// </summary>
		public List<VectorAxleList.AxleModel> SideAxleList { get; set; }

		private CustomHeaderModel _header;
		private FooterModel _footer;
		private ReportTypes _reportType;
		private bool _steering;
		private IOrderSubject _orderSubject;
		private List<WheelAlignmentContentModel> _contents = new List<WheelAlignmentContentModel>();
		/// <summary>
		/// Only filled in Separate mode, where it holds the after-adjustment models.
		/// </summary>
		private List<WheelAlignmentContentModel> _contentsAfter = new List<WheelAlignmentContentModel>();
		private FrameCriteria[] _criteriaFrames;

		private List<AxleCriteria> CriteriaAxlesFlat = new List<AxleCriteria>();
		private List<Axle> AxlesBeforeFlat = new List<Axle>();
		private List<Axle> AxlesAfterFlat = new List<Axle>();
		private Vehicle _vehicle;
		/// <summary>
		/// The type is dynamic, so title members such as ReportTextTitle are resolved at run time.
		/// </summary>
		private dynamic _translation;
	}
}
