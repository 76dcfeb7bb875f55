/*
 * Models the order data that travels with the aligner messages as plain classes, which
 * XmlSerializer maps to elements field by field through public fields and nested collections
 * created at construction. OrdersInfoData and OrderData are the two roots. Each has a FromString
 * that builds an object from XML text and a ToString that serialises it back through a
 * MemoryStream. OrdersInfoData is what the order info reply carries. OrderData's ToString also
 * turns each UTF-8 byte of its result into one char.
 */
using System;
using System.Xml.Serialization;
using System.IO;
using System.Text;

namespace CALVENIA.TAsync
{
	/// <summary>
	/// The root element is TAIIOrderInfo with no namespace. XML with any other root name makes
	/// Deserialize throw InvalidOperationException.
	/// </summary>
	[XmlRootAttribute("TAIIOrderInfo",Namespace="",IsNullable=false)]
	public class OrdersInfoData
	{
		public OrderCollection Orders;

		public static OrdersInfoData FromString(string s)
		{
			// A new XmlSerializer is built on every call, here and in ToString.
			XmlSerializer xmlSerializer = new XmlSerializer(typeof(OrdersInfoData));
			TextReader strReader = new StringReader(s);

			return xmlSerializer.Deserialize(strReader) as OrdersInfoData;
		}

		public override string ToString()
		{

			StringBuilder output = new StringBuilder();
			XmlSerializer xmlSerializer = new XmlSerializer(typeof(OrdersInfoData));
			MemoryStream ms = new MemoryStream();

			StreamWriter sw = new StreamWriter(ms);
			// Writes into the MemoryStream through the StreamWriter. The bytes are then read back
			// with ToArray and decoded as UTF-8 below.
			xmlSerializer.Serialize(sw,this );

			// Kill the Unicode BOM bytes by using the 2nd constructor param = false
			UTF8Encoding utf8 = new UTF8Encoding(false);
			output.Append(utf8.GetString(ms.ToArray()));

			return output.ToString();
		}
	}

	/// <summary>
	/// Flat order record; unlike OrderData it holds no vehicle.
	/// </summary>
	public class Order
	{
		public int DeviceOrderId;
		public string OrderString;
		public int Status;
		public string CustomerName;
		public string RegNumber;
		public ulong CreateTime;
	}

	/// <summary>
	/// The root element is TAIIOrder with no namespace, holding one order together with its
	/// vehicle.
	/// </summary>
	[XmlRootAttribute("TAIIOrder",Namespace="",IsNullable=false)]
	public class OrderData
	{
		public int DeviceOrderId;
		public string OrderString;
		public string CustomerName;
		public string EmployeeName;
		public int Milage;
		public int Status;
		public int Cookie;
		public ulong CreateTime;
		public string Comment;

		/// <summary>
		/// Created up front, so a new OrderData already has a vehicle to fill and to serialise.
		/// </summary>
		public VehicleData Vehicle = new VehicleData();

		public static OrderData FromString(string s)
		{
			XmlSerializer xmlSerializer = new XmlSerializer(typeof(OrderData));
			TextReader strReader = new StringReader(s);

			return xmlSerializer.Deserialize(strReader) as OrderData;
		}

		public override string ToString()
		{

			StringBuilder output = new StringBuilder();
			XmlSerializer xmlSerializer = new XmlSerializer(typeof(OrderData));
			MemoryStream ms = new MemoryStream();

			StreamWriter sw = new StreamWriter(ms);
			xmlSerializer.Serialize(sw,this );

			// Kill the Unicode BOM bytes by using the 2nd constructor param = false
			UTF8Encoding utf8 = new UTF8Encoding(false);
			output.Append(utf8.GetString(ms.ToArray()));

			/*
			 * Re-encode the text as UTF-8 and store each byte as one char.
			 */
			StringBuilder strBuilder = new StringBuilder();
			Encoding Uft8Encoder = Encoding.UTF8;
			Encoding UnicodeEncoder = Encoding.Unicode;

			// Example: "é" (U+00E9) becomes the UTF-8 bytes C3 A9, and so the two chars U+00C3 and
			// U+00A9, while ASCII text comes out unchanged. The result has one char per byte, so
			// its length equals the UTF-8 byte count.
			string Utf8ByteString = output.ToString();
			byte[] UnicodeBytes = UnicodeEncoder.GetBytes(Utf8ByteString);

			foreach (byte b in Encoding.Convert(UnicodeEncoder, Uft8Encoder, UnicodeBytes))
			{
				strBuilder.Append(Convert.ToChar(b));
			}

			return strBuilder.ToString();
		}

	}

	public class VehicleData
	{
		public int Id;
		public int Type;
		public string RegNumber;
		public string ChassiNumber;
		public bool RightHandDrive;
		public string Manufacturer;
		public string ModelYear;
		/// <summary>
		/// Frames here, Axles in Frame and Tires in WheelData all start as empty collections, so
		/// the tree under an order can be filled without creating them first.
		/// </summary>
		public FrameCollection Frames = new FrameCollection();
	}

	public class Frame
	{
		public int Id;
		public int Adjustment;
		public int FrameNumber;
		public double Parallelism;
		public AxleCollection Axles = new AxleCollection();
	}

	public class Axle
	{
		public int Id;
		public int AxleNumber;
		public int AxleType;
		public double TotalToe;
		public double Toot20Left;
		public double Toot20Right;
		public double TootMaxLeft;
		public double TootMaxRight;
		public double OutOfSquare;
		public int ParallelGroup;
		public double Ratio;
		public double TwinSteer;
		public double TwinsteerPlay;
		public double AxlePlay;
		public bool Driven;

		/// <summary>
		/// Both wheels exist from construction, so each serialised axle has a LeftWheel and a
		/// RightWheel element even when nothing was set.
		/// </summary>
		public WheelData LeftWheel = new WheelData();
		public WheelData RightWheel = new WheelData();
	}

	public class WheelData
	{
		public int Id;
		public double Toe;
		public double Toe0Turn;
		public double Toe20LeftTurn;
		public double Toe20RightTurn;
		public double ToeCentrePoint;
		public double ToeMaxTurn;
		public double Camber;
		public double Camber0Turn;
		public double Camber20LeftTurn;
		public double Camber20RightTurn;
		public double CamberMaxTurn;
		public double KPI;
		public double Caster;
		public double FrontDistance;
		public double BackDistance;
		public double ToeRTZ;
		public double ToeLTZ;
		public double TOOTLeft;
		public double TOOTRight;
		public double MaxTurnRight;
		public double MaxTurnLeft;
		public double RimDiameter;
		public double ToeRunout;
		public double CamberRunout;
		public TireCollection Tires = new TireCollection();
	}

	/// <summary>
	/// Leaf of the tree, reached through WheelData.Tires. XmlSerializer names each element after
	/// its field as written, so the first one is the lowercase id.
	/// </summary>
	public class Tire
	{
		public int id;
		public int TireNumber;
		public string Maker;
		public string Model;
		public double Size;
		public double LifeTime;
		public double Pressure;
		public double PatternOuter;
		public double PatternCentre;
		public double PatternInner;
		public double InbalanceInOvality;
		public double RimDeviation;
		public double Height;
	}
}
