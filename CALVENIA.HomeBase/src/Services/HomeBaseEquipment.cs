/*
 * Exposes a set of on/off equipment flags, each backed by a boolean of the same name in
 * Settings.Default. Every getter reads that setting directly, so the class keeps no state of its
 * own. Each setter writes the setting and then raises EquipmentChanged with the property's name,
 * so listeners learn which single flag was assigned. SteeringWheelSensor is the one flag whose
 * reported value also depends on a second setting.
 */
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Properties;
using System.Runtime.CompilerServices;

namespace CALVENIA.HomeBase.Services
{
	public class HomeBaseEquipment : IEquipment
	{
		/// <summary>
		/// Subscribers receive the sender and the name of the property that was assigned. The
		/// setters raise it on every assignment, even when the new value equals the old one.
		/// </summary>
		public event System.EventHandler<string> EquipmentChanged;

		/// <summary>
		/// CallerMemberName fills in the calling property's name, so the ADAS setter raises the
		/// event with "ADAS" without passing it. The null-conditional call skips raising when
		/// nobody has subscribed.
		/// </summary>
		private void OnEquipmentChanged([CallerMemberName] string property = "")
		{
			EquipmentChanged?.Invoke(this, property);
		}

		/// <summary>
		/// The setting is written before the event is raised, so a handler that reads FixedScales
		/// back sees the new value. Every setter below keeps the same order.
		/// </summary>
		public bool FixedScales
		{
			get => Settings.Default.FixedScales;
			set
			{
				Settings.Default.FixedScales = value;
				OnEquipmentChanged();
			}
		}
		public bool ADAS
		{
			get => Settings.Default.ADAS;
			set
			{
				Settings.Default.ADAS = value;
				OnEquipmentChanged();
			}
		}
		public bool MobileScales
		{
			get => Settings.Default.MobileScales;
			set
			{
				Settings.Default.MobileScales = value;
				OnEquipmentChanged();
			}
		}
		public bool CentreLineTool
		{
			get => Settings.Default.CentreLineTool;
			set
			{
				Settings.Default.CentreLineTool = value;
				OnEquipmentChanged();
			}
		}
		public bool FrameScales
		{
			get => Settings.Default.FrameScales;
			set
			{
				Settings.Default.FrameScales = value;
				OnEquipmentChanged();
			}
		}
		public bool TrailerMarkers
		{
			get => Settings.Default.TrailerMarkers;
			set
			{
				Settings.Default.TrailerMarkers = value;
				OnEquipmentChanged();
			}
		}
		public bool Turntables
		{
			get => Settings.Default.Turntables;
			set
			{
				Settings.Default.Turntables = value;
				OnEquipmentChanged();
			}
		}
		public bool BusTool
		{
			get => Settings.Default.BusTool;
			set
			{
				Settings.Default.BusTool = value;
				OnEquipmentChanged();
			}
		}
		public bool TrailerBar
		{
			get => Settings.Default.TrailerBar;
			set
			{
				Settings.Default.TrailerBar = value;
				OnEquipmentChanged();
			}
		}

		public bool Inclinometer
		{
			get => Settings.Default.Inclinometer;
			set
			{
				Settings.Default.Inclinometer = value;
				OnEquipmentChanged();
			}
		}

		public bool LDWSTorronix
		{
			get => Settings.Default.LDWSTorronix;
			set
			{
				Settings.Default.LDWSTorronix = value;
				OnEquipmentChanged();
			}
		}

		public bool ACCRadar
		{
			get => Settings.Default.ACCRadar;
			set
			{
				Settings.Default.ACCRadar = value;
				OnEquipmentChanged();
			}
		}

		public bool ManMFC
		{
			get => Settings.Default.ManMFC;
			set
			{
				Settings.Default.ManMFC = value;
				OnEquipmentChanged();
			}
		}

		public bool FLRFLC
		{
			get => Settings.Default.FLRFLC;
			set
			{
				Settings.Default.FLRFLC = value;
				OnEquipmentChanged();
			}
		}

		public bool ACCBraritia
		{
			get => Settings.Default.ACCBraritia;
			set
			{
				Settings.Default.ACCBraritia = value;
				OnEquipmentChanged();
			}
		}

		public bool AdjustableWheelAdapter
		{
			get => Settings.Default.AdjustableWheelAdapter;
			set
			{
				Settings.Default.AdjustableWheelAdapter = value;
				OnEquipmentChanged();
			}
		}

		public bool TowbarToolFullTrailer
		{
			get => Settings.Default.TowbarToolFullTrailer;
			set
			{
				Settings.Default.TowbarToolFullTrailer = value;
				OnEquipmentChanged();
			}
		}

		public bool TowbarToolSemiTrailer
		{
			get => Settings.Default.TowbarToolSemiTrailer;
			set
			{
				Settings.Default.TowbarToolSemiTrailer = value;
				OnEquipmentChanged();
			}
		}

		public bool SideRadar
		{
			get => Settings.Default.SideRadar;
			set
			{
				Settings.Default.SideRadar = value;
				OnEquipmentChanged();
			}
		}

		public bool MANRadar
		{
			get => Settings.Default.MANRadar;
			set
			{
				Settings.Default.MANRadar = value;
				OnEquipmentChanged();
			}
		}

		public bool SteeringWheelSensor
		{
			// Reads true only when both SteeringWheelSensor and EnableSteeringWheelSensor are
			// true. Assigning true while EnableSteeringWheelSensor is false stores true and raises
			// the event, but the property still reads back false.
			get => Settings.Default.SteeringWheelSensor && Settings.Default.EnableSteeringWheelSensor;
			set
			{
				// Only the SteeringWheelSensor setting is written here, and
				// EnableSteeringWheelSensor is left unchanged.
				Settings.Default.SteeringWheelSensor = value;
				OnEquipmentChanged();
			}
		}
	}
}
