// The strongly-typed resource class for Resource1.resx (both came without the code): the axle pictures,
// blank placeholders of the sizes the report composes.
namespace CALVENIA.WindowsWheelAligmentReport.Properties {
    internal class Resource1 {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager =>
            resourceMan ??= new global::System.Resources.ResourceManager("CALVENIA.WindowsWheelAligmentReport.Properties.Resource1", typeof(Resource1).Assembly);

        internal static global::System.Globalization.CultureInfo Culture { get => resourceCulture; set => resourceCulture = value; }

        internal static global::System.Drawing.Bitmap Arrow => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Arrow", resourceCulture);

        internal static global::System.Drawing.Bitmap Empty => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Empty", resourceCulture);

        internal static global::System.Drawing.Bitmap FirstSteering2 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("FirstSteering2", resourceCulture);

        internal static global::System.Drawing.Bitmap FirstSteeringRight => (global::System.Drawing.Bitmap)ResourceManager.GetObject("FirstSteeringRight", resourceCulture);

        internal static global::System.Drawing.Bitmap IndependentLeftBody => (global::System.Drawing.Bitmap)ResourceManager.GetObject("IndependentLeftBody", resourceCulture);

        internal static global::System.Drawing.Bitmap IndependentLeftBodyDr => (global::System.Drawing.Bitmap)ResourceManager.GetObject("IndependentLeftBodyDr", resourceCulture);

        internal static global::System.Drawing.Bitmap IndependentLeftKnob => (global::System.Drawing.Bitmap)ResourceManager.GetObject("IndependentLeftKnob", resourceCulture);

        internal static global::System.Drawing.Bitmap IndependentLeftStage => (global::System.Drawing.Bitmap)ResourceManager.GetObject("IndependentLeftStage", resourceCulture);

        internal static global::System.Drawing.Bitmap IndependentNonSteeringBody => (global::System.Drawing.Bitmap)ResourceManager.GetObject("IndependentNonSteeringBody", resourceCulture);

        internal static global::System.Drawing.Bitmap IndependentNonSteeringBodyDr => (global::System.Drawing.Bitmap)ResourceManager.GetObject("IndependentNonSteeringBodyDr", resourceCulture);

        internal static global::System.Drawing.Bitmap IndependentOther => (global::System.Drawing.Bitmap)ResourceManager.GetObject("IndependentOther", resourceCulture);

        internal static global::System.Drawing.Bitmap IndependentOtherDr => (global::System.Drawing.Bitmap)ResourceManager.GetObject("IndependentOtherDr", resourceCulture);

        internal static global::System.Drawing.Bitmap IndependentRightBodyDr => (global::System.Drawing.Bitmap)ResourceManager.GetObject("IndependentRightBodyDr", resourceCulture);

        internal static global::System.Drawing.Bitmap IndependentRightKnob => (global::System.Drawing.Bitmap)ResourceManager.GetObject("IndependentRightKnob", resourceCulture);

        internal static global::System.Drawing.Bitmap IndependentRightStage => (global::System.Drawing.Bitmap)ResourceManager.GetObject("IndependentRightStage", resourceCulture);

        internal static global::System.Drawing.Bitmap IndependentTAGBodyDr => (global::System.Drawing.Bitmap)ResourceManager.GetObject("IndependentTAGBodyDr", resourceCulture);

        internal static global::System.Drawing.Bitmap IndependentWheel => (global::System.Drawing.Bitmap)ResourceManager.GetObject("IndependentWheel", resourceCulture);

        internal static global::System.Drawing.Bitmap LeftStage => (global::System.Drawing.Bitmap)ResourceManager.GetObject("LeftStage", resourceCulture);

        internal static global::System.Drawing.Bitmap LeftStageDriven => (global::System.Drawing.Bitmap)ResourceManager.GetObject("LeftStageDriven", resourceCulture);

        internal static global::System.Drawing.Bitmap LeftStageTag => (global::System.Drawing.Bitmap)ResourceManager.GetObject("LeftStageTag", resourceCulture);

        internal static global::System.Drawing.Bitmap LeftSteeringDrBody => (global::System.Drawing.Bitmap)ResourceManager.GetObject("LeftSteeringDrBody", resourceCulture);

        internal static global::System.Drawing.Bitmap NonSteering => (global::System.Drawing.Bitmap)ResourceManager.GetObject("NonSteering", resourceCulture);

        internal static global::System.Drawing.Bitmap NonSteeringDMWheelLeft => (global::System.Drawing.Bitmap)ResourceManager.GetObject("NonSteeringDMWheelLeft", resourceCulture);

        internal static global::System.Drawing.Bitmap NonSteeringDMWheelRight => (global::System.Drawing.Bitmap)ResourceManager.GetObject("NonSteeringDMWheelRight", resourceCulture);

        internal static global::System.Drawing.Bitmap NonSteeringDrDM => (global::System.Drawing.Bitmap)ResourceManager.GetObject("NonSteeringDrDM", resourceCulture);

        internal static global::System.Drawing.Bitmap NonSteeringDriven => (global::System.Drawing.Bitmap)ResourceManager.GetObject("NonSteeringDriven", resourceCulture);

        internal static global::System.Drawing.Bitmap NonSteeringNdDM => (global::System.Drawing.Bitmap)ResourceManager.GetObject("NonSteeringNdDM", resourceCulture);

        internal static global::System.Drawing.Bitmap NonSteeringSingleDrBody => (global::System.Drawing.Bitmap)ResourceManager.GetObject("NonSteeringSingleDrBody", resourceCulture);

        internal static global::System.Drawing.Bitmap NonSteeringSingleNDrBody => (global::System.Drawing.Bitmap)ResourceManager.GetObject("NonSteeringSingleNDrBody", resourceCulture);

        internal static global::System.Drawing.Bitmap OtherSteering => (global::System.Drawing.Bitmap)ResourceManager.GetObject("OtherSteering", resourceCulture);

        internal static global::System.Drawing.Bitmap OtherSteeringNd => (global::System.Drawing.Bitmap)ResourceManager.GetObject("OtherSteeringNd", resourceCulture);

        internal static global::System.Drawing.Bitmap RightStage => (global::System.Drawing.Bitmap)ResourceManager.GetObject("RightStage", resourceCulture);

        internal static global::System.Drawing.Bitmap RightStageDriven => (global::System.Drawing.Bitmap)ResourceManager.GetObject("RightStageDriven", resourceCulture);

        internal static global::System.Drawing.Bitmap RightStageTag => (global::System.Drawing.Bitmap)ResourceManager.GetObject("RightStageTag", resourceCulture);

        internal static global::System.Drawing.Bitmap RightSteeringDrBody => (global::System.Drawing.Bitmap)ResourceManager.GetObject("RightSteeringDrBody", resourceCulture);

        internal static global::System.Drawing.Bitmap SecondarySteeringDrBody => (global::System.Drawing.Bitmap)ResourceManager.GetObject("SecondarySteeringDrBody", resourceCulture);

        internal static global::System.Drawing.Bitmap SingleNonSteeringNDrWheel => (global::System.Drawing.Bitmap)ResourceManager.GetObject("SingleNonSteeringNDrWheel", resourceCulture);

        internal static global::System.Drawing.Bitmap SteeringLeftDrWheel => (global::System.Drawing.Bitmap)ResourceManager.GetObject("SteeringLeftDrWheel", resourceCulture);

        internal static global::System.Drawing.Bitmap SteeringRightDrWheel => (global::System.Drawing.Bitmap)ResourceManager.GetObject("SteeringRightDrWheel", resourceCulture);

        internal static global::System.Drawing.Bitmap SteeringWheelLeft => (global::System.Drawing.Bitmap)ResourceManager.GetObject("SteeringWheelLeft", resourceCulture);

        internal static global::System.Drawing.Bitmap SteeringWheelRight => (global::System.Drawing.Bitmap)ResourceManager.GetObject("SteeringWheelRight", resourceCulture);

        internal static global::System.Drawing.Bitmap Tag => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Tag", resourceCulture);

        internal static global::System.Drawing.Bitmap TagDriven => (global::System.Drawing.Bitmap)ResourceManager.GetObject("TagDriven", resourceCulture);

        internal static global::System.Drawing.Bitmap TagLeftWheel => (global::System.Drawing.Bitmap)ResourceManager.GetObject("TagLeftWheel", resourceCulture);

        internal static global::System.Drawing.Bitmap TagNd => (global::System.Drawing.Bitmap)ResourceManager.GetObject("TagNd", resourceCulture);

        internal static global::System.Drawing.Bitmap TagRightWheel => (global::System.Drawing.Bitmap)ResourceManager.GetObject("TagRightWheel", resourceCulture);

        internal static global::System.Drawing.Bitmap Tiny_Left_Camber_transp => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Tiny_Left_Camber_transp", resourceCulture);

        internal static global::System.Drawing.Bitmap Tiny_Left_Caster_transp => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Tiny_Left_Caster_transp", resourceCulture);

        internal static global::System.Drawing.Bitmap Tiny_Left_KPI_transp => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Tiny_Left_KPI_transp", resourceCulture);

        internal static global::System.Drawing.Bitmap Tiny_Left_Maxturn_transp => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Tiny_Left_Maxturn_transp", resourceCulture);

        internal static global::System.Drawing.Bitmap Tiny_Left_TOOT_transp => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Tiny_Left_TOOT_transp", resourceCulture);

        internal static global::System.Drawing.Bitmap Tiny_Right_Camber_transp => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Tiny_Right_Camber_transp", resourceCulture);

        internal static global::System.Drawing.Bitmap Tiny_Right_Caster_transp => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Tiny_Right_Caster_transp", resourceCulture);

        internal static global::System.Drawing.Bitmap Tiny_Right_KPI_transp => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Tiny_Right_KPI_transp", resourceCulture);

        internal static global::System.Drawing.Bitmap Tiny_Right_Maxturn_transp => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Tiny_Right_Maxturn_transp", resourceCulture);

        internal static global::System.Drawing.Bitmap Tiny_Right_TOOT_transp => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Tiny_Right_TOOT_transp", resourceCulture);

        internal static global::System.Drawing.Bitmap jNSA_Camber_Left => (global::System.Drawing.Bitmap)ResourceManager.GetObject("jNSA_Camber_Left", resourceCulture);

        internal static global::System.Drawing.Bitmap jNSA_Camber_Right => (global::System.Drawing.Bitmap)ResourceManager.GetObject("jNSA_Camber_Right", resourceCulture);

        internal static global::System.Drawing.Bitmap jNSA_NoToe_Screen => (global::System.Drawing.Bitmap)ResourceManager.GetObject("jNSA_NoToe_Screen", resourceCulture);

        internal static global::System.Drawing.Bitmap jNSA_SquareLeft_Screen2 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("jNSA_SquareLeft_Screen2", resourceCulture);

        internal static global::System.Drawing.Bitmap jNSA_SquareRight_Screen2 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("jNSA_SquareRight_Screen2", resourceCulture);
    }
}
