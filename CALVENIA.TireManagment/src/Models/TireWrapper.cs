/*
 * Wraps a stored Tire for data binding: each property reads the Tire, and each setter goes through
 * Set, which ignores an unchanged value and otherwise writes the Tire, flags IsChanged and raises
 * PropertyChanged under the property's own name. Five of the tread depth setters go through
 * SetDepth instead, which also counts how many of those five depths are filled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using CALVENIA.HomeBase.cs;

namespace CALVENIA.TireManagment.Models
{
    /// <summary>
    /// Bindable view of a stored tyre: every change goes into the wrapped Tire, marks the wrapper changed
    /// and is announced. Once three or more of the five tread depths hold a value (-100000 is none),
    /// HasThreeTreadDepths passes them on, innermost first.
    /// </summary>
    public class TireWrapper : INotifyPropertyChanged
    {
        /// <summary>
        /// Marks a depth with no reading; matched by exact equality.
        /// </summary>
        private const double NoValue = -100000d;
        private readonly Tire _tire;

        public TireWrapper(Tire tire)
        {
            _tire = tire;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public event EventHandler<List<double>> HasThreeTreadDepths;

        /// <summary>
        /// Only Set turns this on; nothing here clears it.
        /// </summary>
        public bool IsChanged { get; set; }

        /// <summary>
        /// Returns the wrapped instance itself, so it holds every change made through the wrapper,
        /// while writes to it directly raise no PropertyChanged.
        /// </summary>
        public Tire GetTire()
        {
            return _tire;
        }

        public int TireId => _tire.TireId;

        public int TireNumber => _tire.TireNumber;

        public double Width { get => _tire.Width; set => Set(_tire.Width, value, v => _tire.Width = v); }
        public double AspectRatio { get => _tire.AspectRatio; set => Set(_tire.AspectRatio, value, v => _tire.AspectRatio = v); }
        public double Size { get => _tire.Size; set => Set(_tire.Size, value, v => _tire.Size = v); }
        public string Manufacture { get => _tire.Manufacture; set => Set(_tire.Manufacture, value, v => _tire.Manufacture = v); }
        public string Model { get => _tire.Model; set => Set(_tire.Model, value, v => _tire.Model = v); }
        public double LifeTime { get => _tire.LifeTime; set => Set(_tire.LifeTime, value, v => _tire.LifeTime = v); }
        public double Pressure { get => _tire.Pressure; set => Set(_tire.Pressure, value, v => _tire.Pressure = v); }
        public int TireType { get => _tire.TireType; set => Set(_tire.TireType, value, v => _tire.TireType = v); }
        public int RadialConstructionType { get => _tire.RadialConstructionType; set => Set(_tire.RadialConstructionType, value, v => _tire.RadialConstructionType = v); }
        /// <summary>
        /// Byte arrays compare by reference in Equals, so assigning a new array always counts as a
        /// change.
        /// </summary>
        public byte[] PatternImage { get => _tire.PatternImage; set => Set(_tire.PatternImage, value, v => _tire.PatternImage = v); }
        public int DiagnosticIssue { get => _tire.DiagnosticIssue; set => Set(_tire.DiagnosticIssue, value, v => _tire.DiagnosticIssue = v); }

        public double PatternInnerMost { get => _tire.PatternInnerMost; set => SetDepth(_tire.PatternInnerMost, value, v => _tire.PatternInnerMost = v); }
        public double PatternInner { get => _tire.PatternInner; set => SetDepth(_tire.PatternInner, value, v => _tire.PatternInner = v); }
        /// <summary>
        /// PatternInnerCenter is not one of the five depths SetDepth counts, so it uses plain Set.
        /// </summary>
        public double PatternInnerCenter { get => _tire.PatternInnerCenter; set => Set(_tire.PatternInnerCenter, value, v => _tire.PatternInnerCenter = v); }
        public double PatternCenter { get => _tire.PatternCenter; set => SetDepth(_tire.PatternCenter, value, v => _tire.PatternCenter = v); }
        public double PatternOuter { get => _tire.PatternOuter; set => SetDepth(_tire.PatternOuter, value, v => _tire.PatternOuter = v); }
        public double PatternOuterMost { get => _tire.PatternOuterMost; set => SetDepth(_tire.PatternOuterMost, value, v => _tire.PatternOuterMost = v); }

        private void Set<T>(T old, T value, Action<T> store, [CallerMemberName] string name = null)
        {
            if (Equals(old, value))
                return;
            store(value);
            IsChanged = true;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        /// <summary>
        /// Example: InnerMost 8, Center 7, OuterMost 6, Inner and Outer empty; setting Outer from
        /// empty to 5 stores it and raises HasThreeTreadDepths with 8, 7, 5, 6, in slot order.
        /// Every later change with three or more filled raises it again, even one that empties a
        /// slot.
        /// </summary>
        private void SetDepth(double old, double value, Action<double> store, [CallerMemberName] string name = null)
        {
            Set(old, value, store, name);
            var depths = new[] { _tire.PatternInnerMost, _tire.PatternInner, _tire.PatternCenter, _tire.PatternOuter, _tire.PatternOuterMost }
                .Where(d => d != NoValue).ToList();
            if (old != value && depths.Count >= 3)
                HasThreeTreadDepths?.Invoke(this, depths);
        }
    }
}
