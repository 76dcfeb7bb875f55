/*
 * Page contract: an Active flag, its UserControl and an ActiveChanged event with a bool argument.
 */
using System;
using System.Windows.Controls;

namespace CALVENIA.CamAligner.Interfaces;

public interface IPage
{
    bool Active { get; set; }
    UserControl Instance { get; set; }
    event EventHandler<bool> ActiveChanged;
}
