/*
 * Builds a row of buttons, and each click acts on the CurrencyManager that the BindingContext
 * keeps for the bound source and member, then refreshes a "position / count" label placed between
 * the backward and forward buttons. SetDataBinding must be called once the control has a
 * BindingContext, because before that Manager is null and a click only clears the label.
 */
using System;
using System.Windows.Forms;

namespace CALVENIA.HomeBase.Controls
{
    /// <summary>
    /// Record navigator bar over a bound data source: first, previous, next and last record, and (when
    /// ShowEditButtons is set) add and delete. It moves the form's CurrencyManager for the source.
    /// </summary>
    public class DbNavigator : UserControl
    {
        private readonly FlowLayoutPanel _buttons = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };
        private readonly Button _add, _delete;
        private readonly Label _position = new Label { AutoSize = true, Anchor = AnchorStyles.Left };
        private object _dataSource;
        private string _dataMember;

        public DbNavigator()
        {
            Controls.Add(_buttons);
            AddButton("|<", m => m.Position = 0);
            AddButton("<", m => m.Position--);
            _buttons.Controls.Add(_position);
            AddButton(">", m => m.Position++);
            AddButton(">|", m => m.Position = m.Count - 1);
            _add = AddButton("+", m => m.AddNew());
            // The guard keeps RemoveAt from being called on an empty list.
            _delete = AddButton("-", m => { if (m.Count > 0) m.RemoveAt(m.Position); });
        }

        public bool ShowEditButtons
        {
            get { return _add.Visible; }
            // The getter reads only the add button, since the setter keeps both buttons in step.
            set { _add.Visible = _delete.Visible = value; }
        }

        /// <summary>The CurrencyManager of the bound source, or null before SetDataBinding.</summary>
        public CurrencyManager Manager
        {
            get { return _dataSource == null || BindingContext == null ? null : (CurrencyManager)BindingContext[_dataSource, _dataMember]; }
        }

        public void SetDataBinding(object dataSource, string dataMember)
        {
            _dataSource = dataSource;
            _dataMember = dataMember;
            // When no BindingContext exists yet, Manager is null and no PositionChanged handler is
            // attached.
            CurrencyManager manager = Manager;
            if (manager != null)
                manager.PositionChanged += (s, e) => ShowPosition();
            ShowPosition();
        }

        private Button AddButton(string text, Action<CurrencyManager> move)
        {
            var button = new Button { Text = text, Width = 32, Height = 22 };
            button.Click += (s, e) =>
            {
                CurrencyManager manager = Manager;
                if (manager != null) move(manager);
                // The label is refreshed after every click, even when no manager is bound.
                ShowPosition();
            };
            _buttons.Controls.Add(button);
            return button;
        }

        private void ShowPosition()
        {
            CurrencyManager manager = Manager;
            // Position is zero-based, so Position 2 of Count 10 shows as "3 / 10".
            _position.Text = manager == null ? "" : (manager.Position + 1) + " / " + manager.Count;
        }
    }
}
