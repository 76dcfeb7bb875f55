/*
 * Declares four status styles numbered from 1: Approved, Warning, Danger and NoValue take 1 to 4.
 */
using CALVENIA.Metadata;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace CALVENIA.TireReport.UserControls
{
public enum StapleStyleEnum { Approved = 1, Warning, Danger, NoValue }
}
