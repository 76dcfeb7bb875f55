/*
 * Sets up the axle editing view and its translated texts. The constructor builds the controls,
 * starts an empty axle-type list and loads a background image. OnTranslate replaces the designer's
 * fixed captions with entries from the string resources and keeps the save caption in saveString.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;

using CALVENIA.HomeBase;
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.Data;
using CALVENIA.HomeBase.Interfaces;

namespace CALVENIA.HomeBase.Views {
	internal partial class ViewAxles : ViewBase, IObserver {
		public ViewAxles() {
			InitializeComponent();
			this.listAxleTypes = new List<AxleType>();
			// Loads the picture from a resource embedded in this assembly by its manifest name, so
			// renaming that resource makes this line fail.
			this.BackImage = new Bitmap(this.GetType().Assembly.GetManifestResourceStream("CALVENIA.HomeBase.icons._255x255.dude.png"));
		}

		#region OnTranslate
		protected override void OnTranslate() {
			// Base translation runs first, so the control texts set below win.
			base.OnTranslate();

			this.btnDelete.Text = Resources.Strings.Button_Delete;
			this.btnNew.Text = Resources.Strings.Button_New;
			this.rbPrimarySteering.Text = Resources.Strings.PrimarySteering;
			this.rbSecondarySteering.Text = Resources.Strings.SecondarySteering;
			this.rbNonSteering.Text = Resources.Strings.NonSteering;
			this.rbTag.Text = Resources.Strings.Tag;
			this.lblAxleType.Text = Resources.Strings.AxleType;
			this.lblSteering.Text = Resources.Strings.Steering;
			this.rbRightSteering.Text = Resources.Strings.Right;
			this.rbLeftSteering.Text = Resources.Strings.Left;
			this.cbDriven.Text = Resources.Strings.Driven;
			this.lblId.Text = Resources.Strings.Name;

			this.btnRearrange.Text = Resources.Strings.Rearrange;
			// Replacing this text also removes any asterisk that FormChanged added to mark unsaved
			// edits.
			this.btnSaveAxle.Text = Resources.Strings.Save;
			this.rbIndependentNonSteering.Text = Resources.Strings.IndependentNonSteering;
			this.rbIndependentSecondarySteering.Text = Resources.Strings.IndependentSecondarySteering;
			this.rbIndependentPrimarySteering.Text = Resources.Strings.IndependentPrimarySteering;
			this.rbIndependentTag.Text = Resources.Strings.IndependentTag;

			this.saveString = Resources.Strings.Save;
		} 
		#endregion


	}
}
