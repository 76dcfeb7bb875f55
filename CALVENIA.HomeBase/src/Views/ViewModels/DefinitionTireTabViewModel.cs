/*
 * Tire definition tab. Each time it becomes active, it reloads TireDefinitions from TireSize.Table
 * sorted by tire size, selects the first tire and sets HasData. New and Edit put one shared
 * WPFAddTireSize form into the matching mode, and Edit also hands it the selected tire. That form
 * is the tab's only navigable child, so the definitions view navigates into it for both.
 */
using System.Collections.ObjectModel;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Controls;
using static CALVENIA.HomeBase.Controls.WPFAddTireSize;
using CALVENIA.HomeBase.Data;

namespace CALVENIA.HomeBase.Views.ViewModels
{
	public class DefinitionTireTabViewModel : DefinitionTabBase
	{
		/// <summary>
		/// One form instance is reused for every new and edit, and it is also the child step.
		/// </summary>
		WPFAddTireSize addTireSize = new WPFAddTireSize();

		private Tire selectedTire;

        public DefinitionTireTabViewModel(IOrderSubject orderSubject) : base(orderSubject)
        {
            TabType = Tabs.Tire;
            children.Add(addTireSize);
        }

        public ObservableCollection<Tire> TireDefinitions { get; set; } = new ObservableCollection<Tire>();

        public override bool Active 
        { 
			get => base.Active;
            set
            {
                // Deactivating only clears the flag; the list stays as it is until the next
                // activation.
                if (active == value) return;
                active = value;
                if (!active) return;
                TireDefinitions.Clear();
                // An empty filter selects every row, sorted by the tiresize column. Each cast
                // throws if a cell holds DBNull or another type.
                foreach(System.Data.DataRow dr in TireSize.Table.Select("", "tiresize ASC"))
                {
                    TireDefinitions.Add(new Tire()
                    {
                        Designation = (string) dr["tiresize"],
                        OverallDiameter = (int) dr["overalldiameter"],
                        LoadedRadius = (int) dr["loadedradius"],
                    });
                }

                // HasData follows whether any rows were loaded.
                HasData = TireDefinitions.Count > 0;

                SelectedTire = TireDefinitions.Count > 0 ? TireDefinitions[0] : null;
			}
		}

        public Tire SelectedTire
        {
			get => selectedTire;
            set {
				selectedTire = value;
                // Raises PropertyChanged on every set, even when the value is unchanged.
                OnPropertyChanged(nameof(SelectedTire));
            }
        }

        public override void New() => addTireSize.Mode = FormMode.NEW;
        public override void Edit()
        {
            // Without a selection the form's mode and tire are left untouched.
            if (SelectedTire != null)
            {
                addTireSize.Mode = FormMode.EDIT;
                addTireSize.CurrentTire = SelectedTire;
            }
        }

        public override void Delete()
        {
            // Removes from storage first, then from the list; does nothing without a selection.
            if (SelectedTire == null) return;
            // Storage removal is keyed by Designation, not by the Tire object.
            TireSize.Remove(SelectedTire.Designation);
            TireDefinitions.Remove(SelectedTire);
            SelectedTire = TireDefinitions.Count > 0 ? TireDefinitions[0] : null;
            HasData = TireDefinitions.Count > 0;
        }
    }
}
