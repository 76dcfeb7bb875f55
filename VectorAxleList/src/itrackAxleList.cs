/*
 * Keeps a list of integer axle types and mirrors it into listPanel as AxlewithHeads controls.
 * Assigning Axles replaces the list and rebuilds the panel from it. Add places one control at a
 * time and puts a plain Axle separator in front of the first axle that follows frame 1. ShowHeads
 * finds an axle by its 1-based position.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using VectorAxle;

#nullable disable
namespace VectorAxleList
{
  public partial class itrackAxleList : UserControl
    {
        private readonly List<int> axles = new List<int>();

        public itrackAxleList()
        {
            this.InitializeComponent();
            if (DesignerProperties.GetIsInDesignMode(this))
                this.UpdateList();
            this.UpdateList();
        }

        public List<int> Axles
        {
            get => this.axles;
            set
            {
                // The incoming list is copied before Clear, so assigning the getter's own list
                // (the same instance) still works. A null value throws in the List constructor.
                List<int> source = new List<int>(value);
                this.axles.Clear();
                foreach (int axleType in source)
                    this.axles.Add(axleType);
                this.UpdateList();
            }
        }

        public void UpdateList()
        {
            this.listPanel.Children.Clear();
            foreach (int type in this.axles)
                this.Add(type, true);
        }

        public void Clear()
        {
            this.axles.Clear();
            this.listPanel.Children.Clear();
        }

        public void Add(int type, bool driven, int frameNumber = 1)
        {
            // A separator Axle with FrameNumber 2 is inserted only when a later-frame axle
            // directly follows a frame-1 AxlewithHeads. Example: adding frames 1, 1, 2, 2 gives
            // axle, axle, separator, axle, axle.
            if (frameNumber > 1 && this.listPanel.Children.Count >= 1 && this.listPanel.Children[this.listPanel.Children.Count - 1] is AxlewithHeads lastAxle && lastAxle.FrameNumber == 1)
            {
                this.listPanel.Children.Add(new Axle() { FrameNumber = 2 });
            }
            AxlewithHeads axle = new AxlewithHeads()
            {
                Driven = driven,
                FrameNumber = frameNumber,
                AxleType = type,
                VerticalAlignment = VerticalAlignment.Top
            };
            this.listPanel.Children.Add(axle);
            axle.VerticalAlignment = VerticalAlignment.Top;
        }

        public void ShowHeads(bool left, bool right, int axleNr)
        {
            int index = 0;
            foreach (UIElement element in this.listPanel.Children)
            {
                // Because of the short-circuit, ++index runs only for AxlewithHeads children, so
                // separators are never counted. An axleNr below 1 or above the axle count changes
                // nothing.
                if (element is AxlewithHeads child && ++index == axleNr)
                {
                    child.ShowHeads(left, right);
                    return;
                }
            }
        }
    }
}
