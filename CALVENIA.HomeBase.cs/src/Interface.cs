/*
 * Declares the shared enums and data-access contracts for a vehicle wheel and frame alignment
 * store. Each contract covers one table and follows the same shape: Add and Update overloads take
 * either loose field values or an entity object, Find and FindBy methods return entity objects or
 * arrays, and Fill and Update take a whole DataSet. The criteria contracts form a parent-child
 * chain from vehicle criteria through frame criteria to axle criteria. The measured data forms a
 * second chain from orders through order details and frames down to frame points, with wheels
 * looked up by axle. Nearly every contract extends IEntity so that the factories at the end can
 * hand them out under one type.
 */
using System;
using System.Data;
using System.Drawing;

namespace CALVENIA.HomeBase.cs
{
	/// <summary>
	/// BeforeAdjustment is 0 and AfterAdjustment is 1, from declaration order, so reordering these
	/// members changes any number already stored for them.
	/// </summary>
	public enum AdjustmentType
	{ 
		BeforeAdjustment,
		AfterAdjustment
	};

	/// <summary>
	/// None is first and so is 0, the default of an uninitialised FrameType. Members have implicit
	/// values, so inserting one before Pusher shifts every value after it.
	/// </summary>
	public enum FrameType 
	{ 
		None,
		YShaped,
		Straight,
		Combined,
		// HomeBase's frame definitions: a frame of one axle, a tag frame (no cab tower) and a pusher frame (neither length).
		SingleAxle,
		Tag,
		Pusher
	};

	public enum FrameMemberType 
	{ 
		FrameMemberWide,
		FrameMemberSmall
	};
    /// <summary>
    /// UnknownSystem sits at 0, so default(EnumSystemTypes) and an unset field both read as the
    /// unknown system, not as a real one.
    /// </summary>
    public enum EnumSystemTypes
    { 
		UnknownSystem,
		TruckAlignerSystem,
		LaserAMSystem,
		SpeedAlignerSystem

	};

	/// <summary>
	/// Holds one member, with value 0, so the default value of this enum is that member.
	/// </summary>
	public enum AdasTypes
	{
		MANSideRadar,
	};

	/// <summary>
	/// Values are set explicitly from 1 to 4, so default(AdasMeasurementTypes), which is 0, matches
	/// no member. A numeric id of 1 casts to HorizontalBefore and 4 casts to VerticalAfter.
	/// </summary>
	public enum AdasMeasurementTypes
	{
		HorizontalBefore = 1,
		HorizontalAfter = 2,
		VerticalBefore = 3,
		VerticalAfter = 4,
	};

	#region GenericEntityFactory and EntityType enum

	/// <summary>
	/// Selects what IGenericEntityFactory.Create builds. It lists 21 members, and only these can be
	/// requested through that method.
	/// </summary>
	public enum EntityType
	{
		OrderDetailsEntity,
		CustomersEntity,
		AxlesEntity,
		ManufacturersEntity,
		EmployeesEntity,
		WheelsEntity,
		VehiclesEntity,
		OrdersEntity,
		FramePointsEntity,
		CountriesEntity,
		TiresEntity,
		ModelsEntity,
		FramesEntity,
		AxlesCriteriaEntity,
		FramesCriteriaEntity,
		VehiclesCriteriaEntity,
		WheelsCriteriaEntity,
		OrderDetailImagesEntity,
		WorkTypesEntity,
		SystemTypesEntity,
		RegionsEntity
	};

	/// <summary>
	/// The only contract here that works on a table chosen by name: UpdateRow takes a DataSet, a
	/// table name, a key column name and a key value and reports success as a bool. UpdateDataBase
	/// takes a version number as a double.
	/// </summary>
	public interface ICommon : IEntity
	{
		bool UpdateRow(DataSet dsData, string TableName, string keyName, int ID);
		bool UpdateDataBase(double version);
	}

	/// <summary>
	/// Shows the pattern the other table contracts repeat: one Add and one Update take each column
	/// as a parameter, and a second pair takes the matching entity object.
	/// </summary>
	public interface ICountries : IEntity
	{
		int Add(string countriesName, string countriesIsoCode2, string countriesIsoCode3, int addressFormatId);
		int Add(Country country);

		void Update(int countriesId, string countriesName, string countriesIsoCode2, string countriesIsoCode3, int addressFormatId);
		void Update(Country country);

		Country Find(int countriesId);
		Country[] GetAll();
		void Delete(int countriesId);
		int Update(DataSet dataset);
		int Fill(DataSet dataset);
	}

	public interface ICustomers : IEntity
	{
		int Add(string companyName, string firstName, string lastName, string contactTitle, string address, string city, string region, string postalCode, string country, string phone, string fax, string email, string passwordHash, string salt);
		int Add(Customer customer);
		void Update(int customerId, string companyName, string firstName, string lastName, string contactTitle, string address, string city, string region, string postalCode, string country, string phone, string fax, string email, string passwordHash, string salt);  
		void Update(Customer customer);
		Customer Find(int CustomerId);
		void Delete(int CustomerId);
		Customer[] GetAll();
		int Fill(DataSet dataset);
		int Update(DataSet dataset);
	}

    /// <summary>
    /// Axle criteria hang off frame criteria through frameCriteriaId. DeleteByFrameCriteria removes
    /// all of them for one frame criteria, and FindByFrame lists them by the same key.
    /// </summary>
    public interface IAxlesCriteria : IEntity
	{
		int Add(int frameCriteriaId, double maxTwinsteerPlay, double minTwinsteerPlay, double maxAxlePlay, double minAxlePlay, bool driven, double maxToeCentrePoint, double minToeCentrePoint, string name, string manufacturer, string model, string comment, int axleType, int axleNumber, bool doMeasure, double frontDistance, double maxTotalToe, double minTotalToe, double maxToot20Left, double minToot20Left, double maxToot20Right, double minToot20Right, double maxTootMaxLeft, double minTootMaxLeft, double maxTootMaxRight, double minTootMaxRight, double maxOutOfSquare, double minOutOfSquare, double maxRatio, double minRatio, double maxTwinSteerParallelism, double minTwinSteerParallelism);
		int Add(AxleCriteria axleCriteria);

		void Update(int axleCriteriaId, int frameCriteriaId, double maxTwinsteerPlay, double minTwinsteerPlay, double maxAxlePlay, double minAxlePlay, bool driven, double maxToeCentrePoint, double minToeCentrePoint, string name, string manufacturer, string model, string comment, int axleType, int axleNumber, bool doMeasure, double frontDistance, double maxTotalToe, double minTotalToe, double maxToot20Left, double minToot20Left, double maxToot20Right, double minToot20Right, double maxTootMaxLeft, double minTootMaxLeft, double maxTootMaxRight, double minTootMaxRight, double maxOutOfSquare, double minOutOfSquare, double maxRatio, double minRatio, double maxTwinSteerParallelism, double minTwinSteerParallelism);
		void Update(AxleCriteria axleCriteria);

		void Delete(int axleCriteriaId);
		void DeleteByFrameCriteria(int frameCriteriaId);

		AxleCriteria Find(int axleCriteriaId);
		AxleCriteria[] FindByFrame(int FrameCriteriaId);
		int Update(DataSet dataset);
		int Fill(DataSet dataset);
	}

	/// <summary>
	/// Add and Update take a Password and a Salt as separate strings.
	/// </summary>
	public interface IEmployees : IEntity
	{
		int Add(string LastName, string FirstName, int EmployeeNumber, string Password, string Salt, bool IsAdmin);
		int Add(Employee employee);

		void Update(int EmployeeId, string LastName, string FirstName, int EmployeeNumber, string Password, string Salt, bool IsAdmin);
		void Update(Employee employee);

		Employee Find(int EmployeeId);
		void Delete(int EmployeeId);
		Employee[] GetAll();
		int Fill(DataSet dataset);
		int Update(DataSet dataset);
		/// <summary>
		/// Takes a user name and password and returns an Employee. What it returns when the check
		/// fails is not fixed by this contract.
		/// </summary>
		Employee Authenticate(string UserName, string Password);
	}

	/// <summary>
	/// Frame members belong to a vehicle criteria row. Fill has a second overload that takes a
	/// vehicleCriteriaId so a caller can load just that vehicle's members.
	/// </summary>
	public interface IFrameMembers : IEntity
	{
		int Add(int vehicleCriteriaId, double distance);
		int Add(FrameMember frameMember);

		void Update(int frameMemberId, int vehicleCriteriaId, double distance);
		void Update(FrameMember frameMember);

		FrameMember Find(int frameMemberId);
		FrameMember[] FindByVehicleCriteria(int vehicleCriteriaId);
		int Update(DataSet dataset);
		int Fill(DataSet dataset, int vehicleCriteriaId);
		int Fill(DataSet dataset);
	}

	/// <summary>
	/// Unlike most contracts here, this one has no Fill. Points are read with Find or FindByFrame
	/// and written back through Update(DataSet).
	/// </summary>
	public interface IFramePoints : IEntity
	{
		int Add(int frameId, double angle, int pointGroup, int pointNumber, double distance, double scaleValue);
		int Add(FramePoint framePoint);
 
		void Update(int framePointId, int frameId, double angle, int pointGroup, int pointNumber, double distance, double scaleValue);
		void Update(FramePoint framePoint);

		/// <summary>
		/// DeleteAllByFrame clears every point of one frame in a single call, whereas Delete
		/// removes one point by its id.
		/// </summary>
		void Delete(int FramePointId);
		void DeleteAllByFrame(int FrameId);

		FramePoint Find(int FramePointId);
		FramePoint[] FindByFrame(int FrameId);
		int Update(DataSet dataSet);

	}

	/// <summary>
	/// Frames are keyed by orderDetailId, and each one carries an adjustment number and a frame
	/// number, with frame type and adjustment passed as plain ints rather than as the enums above.
	/// </summary>
	public interface IFrames : IEntity
	{
		int Add(int orderDetailId, int adjustment, int frameNumber, int frameType, double scaleDist, int horsiontalRef, int verticalRef, double parallelism, int twistLeft, int twistRight, int drvPosFrLeft, int drvPosFrRight, int drvPosBkLeft, int drvPosBkRight, bool calibrated, bool hightCheck);
		int Add(Frame frame);
 
		void Update(int frameId, int orderDetailId, int adjustment, int frameNumber, int frameType, double scaleDist, int horsiontalRef, int verticalRef, double parallelism, int twistLeft, int twistRight, int drvPosFrLeft, int drvPosFrRight, int drvPosBkLeft, int drvPosBkRight, bool calibrated, bool hightCheck);
		void Update(Frame frame);

		Frame Find(int FrameId);
		Frame[] FindFrames(int orderDetailId);
		/// <summary>
		/// This overload narrows FindFrames(orderDetailId) to frames with one adjustment value, for
		/// example only the before-adjustment or only the after-adjustment set.
		/// </summary>
		Frame[] FindFrames(int orderDetailId, int adjustment);
		void Delete(int FrameId);
		int Fill(DataSet dataset, int orderDetailId);
		int Fill(DataSet dataset);
		int Update(DataSet dataSet);

	}

	/// <summary>
	/// Frame criteria belong to a vehicle criteria row. DeleteAllByVehicleCriteria clears them for
	/// one vehicle criteria, and FindByVehicle lists them by the same key.
	/// </summary>
	public interface IFramesCriteria : IEntity
	{
		int Add(int vehicleCriteriaId, int frameNumber, double maxParallelism, double minParallelism, string name, string comment);
		int Add(FrameCriteria frameCriteria);

		void Update(int frameCriteriaId, int vehicleCriteriaId, int frameNumber, double maxParallelism, double minParallelism, string name, string comment);
		void Update(FrameCriteria frameCriteria);

		FrameCriteria Find(int frameCriteriaId);
		FrameCriteria[] FindByVehicle(int VehicleCriteriaId);
		void Delete(int frameCriteriaId);
		void DeleteAllByVehicleCriteria(int VehicleCriteriaId);
		int Update(DataSet dataSet);
		int Fill(DataSet dataset);
	}

	public interface IManufacturers : IEntity
	{
		int Add(string ManufacturesName);
		int Add(Manufacturer manufacturer);
 
		void Update(int ManufacturerId, string ManufacturesName);
		void Update(Manufacturer manufacturer);

		Manufacturer Find(int ManufacturerId);
		void Delete(int ManufacturerId);

		Manufacturer[] GetAll();
		int Fill(DataSet dataSet);
		int Update(DataSet dataSet);
	}

	/// <summary>
	/// Models are children of manufacturers. DeleteAllByManufacturer removes every model under one
	/// ManufacturerId, and FindByManufacturer lists them.
	/// </summary>
	public interface IModels : IEntity
	{
		void Update(Model model);
		void Update(int modelsId, int manufacturerId, string modelsName);

		int Add(Model model);
		int Add(int manufacturerId, string modelsName);

		void Delete(int ModelsId);
		void DeleteAllByManufacturer(int ManufacturerId);

		Model Find(int ModelsId);
		Model[] FindByManufacturer(int ManufacturerId);

		int Fill(DataSet dataSet);
		int Update(DataSet dataSet);

	}

	/// <summary>
	/// Image bytes travel as a byte array together with a posX and posY placement. This contract
	/// has no overload that takes an entity object.
	/// </summary>
	public interface IOrderDetailImages : IEntity
	{
		int Add(int orderDetailId, string name, string description, byte[] picture, int posX, int posY);
		void Update(int orderDetailImageId, int orderDetailId, string name, string description, byte[] picture, int posX, int posY);
		void Delete(int orderDetailImageId);
		void DeleteAllByOrderDetail(int orderDetailId);
		OrderDetailImage Find(int orderDetailImageId);
		OrderDetailImage[] FindByOrderDetail(int OrderDetailId);
		int Fill(DataSet dataSet);
		int Fill(DataSet dataSet, int OrderDetailId);
		int Update(DataSet dataSet);
	}

	/// <summary>
	/// Order details are children of orders. The Fill overload that takes OrderId loads a single
	/// order's details, and DeleteAllByOrder clears them.
	/// </summary>
	public interface IOrderDetails : IEntity
	{
		int Add(OrderDetail orderDetail);
		void Update(OrderDetail orderDetail);
		void Delete(int OrderDetailId);
		void DeleteAllByOrder(int OrderId);
		OrderDetail Find(int OrderDetailId);
		OrderDetail[] FindByOrder(int OrderId);
		int Fill(DataSet dataset);
		int Fill(DataSet dataset, int OrderId);
		int Update(DataSet changeDataSet);
	}

	public interface IAdasMeasurementTypes : IEntity
	{
		int Fill(DataSet dataset);
		AdasMeasurementType Find(int adasMeasurementTypeId);
	}

	/// <summary>
	/// Values belong to one ADAS measurement and are tagged with a measurement type id. The object
	/// overload of Add returns an AdasMeasurementValue, while the field overload returns an int.
	/// </summary>
	public interface IAdasMeasurementValues : IEntity
	{
		AdasMeasurementValue Add(AdasMeasurementValue adasMeasurementValue);
		int Add(int adasMeasurementId, int adasMeasurementTypeId, double value);

		void Delete(int adasMeasurementValueId);

		int Fill(DataSet dataset);
		int Fill(DataSet dataset, int adasMeasurementId);
		AdasMeasurementValue[] FindAdasMeasurementValues(int adasMeasurementId);
		int Update(DataSet dataset);
		/// <summary>
		/// Takes no adasMeasurementId, so this overload can change a value's type and number but
		/// cannot move the value to another measurement.
		/// </summary>
		void Update(int adasMeasurementValueId, int adasMeasurementTypeId, double value);
	}

	/// <summary>
	/// ADAS measurements hang off an order. Add(int orderId) needs only the order, and
	/// FindAdasMeasurements lists every measurement of one order.
	/// </summary>
	public interface IAdasMeasurements : IEntity
	{
		AdasMeasurement Add(AdasMeasurement adasMeasurement);
		int Add(int orderId);

		void Delete(int adasMeasurementId);

		int Fill(DataSet dataset);
		int Fill(DataSet dataset, int orderId);
		AdasMeasurement[] FindAdasMeasurements(int orderId);
		int Update(DataSet dataset);
	}

	/// <summary>
	/// Orders tie a customer, a vehicle and an employee together. DeleteAllByVehicle,
	/// DeleteAllByCustomer and DeleteAllByEmployee remove orders by any of those three keys.
	/// </summary>
	public interface IOrders : IEntity
	{
		int Add(int customerId, String orderStr, DateTime orderDate, DateTime changeDate, int orderState, int vehicleId, String comments, int employeeId, int milage);
		/// <summary>
		/// Extends the first overload with milage2 and vehicleId2, so one order can carry a second
		/// vehicle and its mileage.
		/// </summary>
		int Add(int customerId, String orderStr, DateTime orderDate, DateTime changeDate, int orderState, int vehicleId, String comments, int employeeId, int milage, int milage2, int vehicleId2);
		int Add(Order order);
 
		/// <summary>
		/// Has no milage2 or vehicleId2 parameters, so changing those needs Update(Order) or
		/// Update(DataSet).
		/// </summary>
		void Update(int orderId, int customerId, String orderStr, DateTime orderDate, DateTime changeDate, int orderState, int vehicleId, String comments, int employeeId, int milage);
		void Update(Order order);

		void Delete(int OrderId);
		void DeleteAllByVehicle(int VehicleId);
		void DeleteAllByCustomer(int CustomerId);
		void DeleteAllByEmployee(int EmployeeId);

		Order[] FindOrdersByVehicle(int vehicleId);
		Order[] GetAllOrders();
		Order Find(int OrderId);
		/// <summary>
		/// Returns a new order string as a String. Nothing in the signature says whether calling it
		/// reserves or stores that value.
		/// </summary>
		String CreateNewOrderStr();
		int Update(DataSet dsChangedOrders);
		int Fill(DataSet dataset);
		int Fill(DataSet dataset, int orderId);
	}

	public interface IRegions : IEntity
	{
		int Add(Region region);

		void Update(Region region);

		Region Find(int regionId);
		Region[] FindByCountrie(int countriesId);
		void Delete(int regionId);
		Region[] GetAll();
		int Fill(DataSet dataset);
		int Update(DataSet dataset);
	}

	public interface IPrioritys : IEntity
	{
		int Add(Priority priority);

		void Update(Priority priority);

		Priority Find(int priorityId);
		void Delete(int priorityId);
		Priority[] GetAll();
		int Fill(DataSet dataset);
		int Update(DataSet changeDataset);
	}

	/// <summary>
	/// Looks synchronization rows up by PC name, device, order, order detail, session id, cookie or
	/// synchronization id. FindBySessionId returns an array, while every other finder returns a
	/// single row.
	/// </summary>
	public interface ISynchronizations : IEntity
	{
		Synchronization FindByPCAndOrderAndOrderDetailId(String pcname, int orderid, int orderDetailId);
		Synchronization FindByDeviceAndOrderAndOrderDetailId(String PCname, String device, int orderid, int orderDetailId);     
		Synchronization FindBySynchronizationId(int synchronizationId);
		Synchronization FindByCookie(int cockie);
		Synchronization[] FindBySessionId(int sessionId);
		Synchronization FindByOrderId(int orderId);
		int Fill(DataSet dataset);
		int Update(DataSet dataset);
		void Delete(int synchronizationId);
		int Add(Synchronization syncobj);
		void Update(Synchronization syncobj);
	}

	public interface ISystemTypes : IEntity
	{
		int Add(SystemType systemType);

		void Update(SystemType systemType);

		SystemType Find(int systemTypeId);
		void Delete(int systemTypeId);

		int Update(DataSet dataset);
		int Fill(DataSet dataset);
	}

	/// <summary>
	/// Does not extend IEntity, so IGenericEntityFactory.Create cannot return it. GetCurrentVersion
	/// looks up a version by module name.
	/// </summary>
	public interface IUpdates
	{
		Update GetCurrentVersion(string moduleName);
		int Fill(DataSet dataset);
		int Update(DataSet dataset);
	}

	/// <summary>
	/// GetNumberOfVehicles returns a count as an int, and GetAll returns the vehicles themselves.
	/// </summary>
	public interface IVehicles : IEntity
	{
		int Add(int vehicleType, string regNumber, int ownerId, string chassiNumber, bool rightHandDrive, string manufacturer, string model, DateTime modelYear, int vehicleCriteriaId, string vIN);
		int Add(Vehicle vehicle);

		void Update(int vehicleId, int vehicleType, string regNumber, int ownerId, string chassiNumber, bool rightHandDrive, string manufacturer, string model, DateTime modelYear, int vehicleCriteriaId, string vIN);
		void Update(Vehicle vehicle);

		void Delete(int VehicleId);

		Vehicle Find(int VehicleId);

		int Fill(DataSet dataset);
		int Update(DataSet dataset);

		int GetNumberOfVehicles();
		Vehicle[] GetAll();
	}

	/// <summary>
	/// A vehicle criteria row is the root of the criteria chain: frame criteria and frame members
	/// refer to it by id.
	/// </summary>
	public interface IVehiclesCriteria : IEntity
	{
		int Add(int status, int vehicleType, bool rightHandDrive, string manufacturer, string model, string name
			, string comment, double length, bool useCriteria, int loadType, int roadType, string countriesIsoCode3
			, int frameType, double cabTowerLength, double throatLength 
			);
		int Add(VehicleCriteria vehicleCriteria);

		void Update(int vehicleCriteriaId, int status, int vehicleType, bool rightHandDrive, String manufacturer, String model, string name, string comment, double length, bool useCriteria, int loadType, int roadType, string countriesIsoCode3, int frameType, double cabTowerLength, double throatLength);
		void Update(VehicleCriteria vehicleCriteria);

		void Delete(int VehicleCriteriaId);

		VehicleCriteria Find(int VehiclesCriteriaId);

		int Update(DataSet dataset);
		int Fill(DataSet dataset);
		/// <summary>
		/// Takes an existing vehicle criteria id and returns an int.
		/// </summary>
		int CopyVehicleCriteria(int VehicleCriteriaId);
	}

	/// <summary>
	/// Offers only whole-DataSet Fill and Update, and, like IUpdates, does not extend IEntity.
	/// </summary>
	public interface IVehicleTypes
	{
		int Fill(DataSet dataset);
		int Update(DataSet dataset);
	}

	/// <summary>
	/// Wheels belong to an axle. The Fill overload that takes AxleId loads one axle's wheels, and
	/// FindWheels returns them as an array.
	/// </summary>
	public interface IWheels : IEntity
	{
		int Add(int axleId, double tOOTRight, double maxTurnRight, double maxTurnLeft, double rimDiameter, bool rightWheel, double toe, double toe0Turn, double toe20LeftTurn, double toe20RightTurn, double toeCentrePoint, double toeMaxTurn, double camber, double camber0Turn, double camber20LeftTurn, double camber20RightTurn, double camberMaxTurn, double kPI, double caster, double frontDistance, double backDistance, double toe_RTZ, double toe_LTZ, double weight, double linkDistance, int linkType, int frontScale, int rearScale, double tOOTLeft, double toeRunout, double camberRunout);
		int Add(Wheel wheel);

		void Update(int wheelId, int axleId, double tootRight, double maxTurnRight, double maxTurnLeft, double rimDiameter, bool rightWheel, double toe, double toe0Turn, double toe20LeftTurn, double toe20RightTurn, double toeCentrePoint, double toeMaxTurn, double camber, double camber0Turn, double camber20LeftTurn, double camber20RightTurn, double camberMaxTurn, double kPI, double caster, double frontDistance, double backDistance, double toe_RTZ, double toe_LTZ, double weight, double linkDistance, int linkType, int frontScale, int rearScale, double tootLeft, double toeRunout, double camberRunout);
		void Update(Wheel wheel);

		void Delete(int wheelId);

		Wheel Find(int WheelId);
		/// <summary>
		/// Picks one wheel of an axle by side: RightWheel true selects the right wheel and false
		/// selects the left.
		/// </summary>
		Wheel FindWheelByAxleAndSide(int AxleId, bool RightWheel);
		Wheel[] FindWheels(int AxleId);
		int Fill(DataSet dataSet);
		int Fill(DataSet dataSet, int AxleId);
		int Update(DataSet dataSet);
	}

	/// <summary>
	/// Read-only: it has Fill and Find but no Add, Update or Delete, and it does not extend
	/// IEntity.
	/// </summary>
	public interface IAdasTypes
	{
		int Fill(DataSet dataset);

		AdasType Find(int adasTypeId);
	}

	/// <summary>
	/// Create takes no argument, so each implementing factory decides which entity it builds.
	/// </summary>
	public interface IEntityFactory
	{
		IEntity Create();
	}

	/// <summary>
	/// Builds the entity named by an EntityType member and returns it as IEntity, so callers cast
	/// it to the specific contract, such as ICountries, before use.
	/// </summary>
	public interface IGenericEntityFactory
	{
		IEntity Create(EntityType Entity);
	}

	#endregion
}
