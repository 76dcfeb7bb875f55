// A stand-in for PureComponents.EntrySet.Extenders.ItemBindingExtender, which is not served: plain.
// It holds the binding id set for each control.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace PureComponents.EntrySet.Extenders.ItemBindingExtender
{
    public class ItemBindingExtender : Component, IExtenderProvider, ISupportInitialize
    {
        readonly Dictionary<object, string> ids = new Dictionary<object, string>();

        public Control HostingForm { get; set; }

        public bool CanExtend(object extendee)
        {
            return extendee is Control;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public void SetId(object control, string id) { ids[control] = id; }
    }
}
