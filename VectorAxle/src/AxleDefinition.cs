/*
 * A WPF user control for one axle. Left clicks on the control and on its delete, up and down
 * elements raise AxleSelect, AxleDelete, AxleUp or AxleDown, with the control as sender and empty
 * event args. Setting AxleType replaces the visual held in AxleBox. Driven is read only at that
 * moment, so it must be set before AxleType.
 */
using System;

namespace VectorAxle;

public partial class AxleDefinition : System.Windows.Controls.UserControl
{
	public enum EnumAxleType
	{
		PrimarySteering,
		SecondarySteering,
		NonSteering,
		TagAxle,
		IndependentPrimarySteering,
		IndependentSecondarySteering,
		IndependentNonSteering,
		IndependentTagAxle,
		/// <summary>
		/// This member has the value 8, which equals the number of entries above it. The three
		/// entries after it have higher values, and the AxleType setter sends this member to its
		/// fallback branch.
		/// </summary>
		NumberOfEnumAxleType,
		NonSteeringSingleWheel,
		NonSteeringSingleWheelDriven,
		None
	}

	public int FrameNumber = 1;
	public bool Driven = false;
	public int AxleNumber = 0;
	public event EventHandler AxleUp;
	public event EventHandler AxleSelect;
	public event EventHandler AxleDown;
	public event EventHandler AxleDelete;
	/// <summary>
	/// This field defaults to PrimarySteering, value 0. AxleBox gets no child until the AxleType
	/// setter runs.
	/// </summary>
	private EnumAxleType _type;

	public AxleDefinition()
		: base()
	{
		InitializeComponent();
	}

	private void UserControl_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
	{
		// An event with no subscribers is null, and invoking it would throw. The other three
		// handlers use the same check.
		if (AxleSelect != null)
		{
			AxleSelect(this, new EventArgs());
		}
	}

	private void Delete_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
	{
		if (AxleDelete != null)
		{
			AxleDelete(this, new EventArgs());
		}
	}

	public EnumAxleType AxleType
	{
		get
		{
			return _type;
		}

		set
		{
			_type = value;
			if (_type == EnumAxleType.PrimarySteering)
			{
				AxleBox.Child = new Steering();
			}
			else if (_type == EnumAxleType.SecondarySteering)
			{
				AxleBox.Child = new OtherSteering();
			}
			else if (_type == EnumAxleType.IndependentPrimarySteering)
			{
				AxleBox.Child = new IndependentSteering();
			}
			else if (_type == EnumAxleType.NonSteering)
			{
				// Changing Driven later does not swap this visual until AxleType is assigned
				// again.
				if (Driven == true)
				{
					AxleBox.Child = new NonSteeringDr();
				}
				else
				{
					AxleBox.Child = new NonSteering();
				}
			}
			else if (_type == EnumAxleType.TagAxle || _type == EnumAxleType.IndependentTagAxle)
			{
				AxleBox.Child = new TAG();
			}
			else if (_type == EnumAxleType.NonSteeringSingleWheel)
			{
				AxleBox.Child = new NonSteeringSingleWheel();
			}
			else if (_type == EnumAxleType.IndependentSecondarySteering)
			{
				AxleBox.Child = new IndependentSecondarySteering();
			}
			else if (_type == EnumAxleType.NonSteeringSingleWheelDriven)
			{
				AxleBox.Child = new NonSteeringSingleWheelDriven();
			}
			else if (_type == EnumAxleType.IndependentNonSteering)
			{
				AxleBox.Child = new IndependentNonSteering();
			}
			else if (_type == EnumAxleType.None)
			{
			}
			else
			{
				// Only NumberOfEnumAxleType or a cast value outside the named ones reaches this
				// line. None is caught just above and leaves the previous child in place.
				AxleBox.Child = new NonSteeringDr();
			}
		}
	}

	private void Up_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
	{
		if (AxleUp != null)
		{
			AxleUp(this, new EventArgs());
		}
	}

	private void Down_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
	{
		if (AxleDown != null)
		{
			AxleDown(this, new EventArgs());
		}
	}
}
