/*
 * Implemented by a host that can show a given UserControl as the next page.
 */
using System.Windows;
using System.Windows.Controls;

namespace CALVENIA.CamAligner.Interfaces;

public interface IPageSwitcherHost
{
    void Navigate(UserControl nextPage);
}
