/*
 * Hosts the toe/camber/roll HTML pages and turns ToeCamberRollHtmlAction values into JavaScript
 * calls. The constructor preloads the front page. Each new HtmlAction is handled on the UI
 * dispatcher: the control switches between the front and rear page only when the URL differs, then
 * calls aimCamera or rollVehicle according to the view mode. Aiming also reads the AxleType
 * property, so AxleType must be set before the action that needs it. Every script call gets the
 * current global brand colour.
 */
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using CALVENIA.CamAligner.Persistence.Measure;

namespace CALVENIA.CamAligner.HtmlContainerUtils.ToeCamberRoll
{
    public partial class ToeCamberRollHtmlContainer : UserControl
    {
        #region Dependency properties

        /// <summary>
        /// Has no change callback, so a new axle only takes effect when the next HtmlAction
        /// arrives.
        /// </summary>
        public static readonly DependencyProperty AxleTypeDp =
            DependencyProperty.Register( "AxleType", typeof( IMeasureAxle ), typeof( ToeCamberRollHtmlContainer ), new PropertyMetadata( null, null ) );

        /// <summary>
        /// Setting this is the only trigger for page changes and script calls; setting an equal
        /// value again does not fire the callback.
        /// </summary>
        public static readonly DependencyProperty HtmlActionDp =
            DependencyProperty.Register( "HtmlAction", typeof( ToeCamberRollHtmlAction ), typeof( ToeCamberRollHtmlContainer ),
                new PropertyMetadata( null, HtmlActionChanged ) );

        #endregion Dependency properties

        /// <summary>
        /// FRONT_URL and REAR_URL are instance field initialisers, so they are already assigned
        /// when this constructor body reads FRONT_URL.
        /// </summary>
        public ToeCamberRollHtmlContainer()
        {
            this.InitializeComponent();
            // Tell HtmlContainer where to get the html files
            this.HtmlContainer.ResourceAssembly = Assembly.GetAssembly( typeof( ToeCamberRollHtmlContainer ) );
            // Load new url
            this.HtmlContainer.Url = this.FRONT_URL + "&preload=true";
            this.HtmlContainer.WaitFor = CALVENIA.WPFUtilities.HtmlContainer.HtmlContainer.LoadedEvents.DocumentReady;
        }

        public IMeasureAxle AxleType
        {
            get => (IMeasureAxle)this.GetValue( AxleTypeDp );
            set => this.SetValue( AxleTypeDp, value );
        }

        public ToeCamberRollHtmlAction HtmlAction
        {
            get => (ToeCamberRollHtmlAction)this.GetValue( HtmlActionDp );
            set => this.SetValue( HtmlActionDp, value );
        }

        private static void HtmlActionChanged( DependencyObject d, DependencyPropertyChangedEventArgs e )
        {
            if ( d is ToeCamberRollHtmlContainer control )
            {
                if ( e.NewValue is ToeCamberRollHtmlAction newAction )
                {
                    // Runs synchronously on the UI thread because the callback can be raised from
                    // another thread and the HtmlContainer belongs to the dispatcher.
                    control.Dispatcher.Invoke( () =>
                    {
                        string url = newAction.UseFrontHtml ? control.FRONT_URL : control.REAR_URL;
                        // Reloads only on an actual page change, so repeated actions on the same
                        // page reuse the loaded document.
                        if ( control.HtmlContainer.Url != url )
                        {
                            control.HtmlContainer.Url = url;
                            control.Activate();
                        }

                        // The script call comes after any reload, so the function runs against the
                        // page chosen for this action.
                        switch ( newAction.ViewMode )
                        {
                            case ToeCamberRollViewMode.AimCamera:
                                control.ExecuteAimCamera( control.AxleType, newAction.MeasuringSide, newAction.CameraTarget );
                                break;
                            case ToeCamberRollViewMode.RollVehicle:
                                control.ExecuteRollVehicle();
                                break;
                            case ToeCamberRollViewMode.Disabled:
                                break;
                            default:
                                // Any view mode added to the enum without a case here throws
                                // instead of being silently ignored.
                                throw new ArgumentOutOfRangeException();
                        }
                    } );
                }
            }
        }

        private string FRONT_URL = "Html/ToeCamberRoll_Front/Toe camber roll front axle.html";
        private string REAR_URL = "Html/ToeCamberRoll_Rear/Toe camber roll rear.html";

        /// <summary>
        /// Dispatcher.Invoke makes this callable from any thread; it also runs inline when already
        /// on the UI thread, as it is from HtmlActionChanged.
        /// </summary>
        public void Activate()
        {
            this.Dispatcher.Invoke( () => this.HtmlContainer.LoadHtml() );
        }

        #region Html String properties

        protected void ExecuteAimCamera( IMeasureAxle axleType, CallaRio.CameraController.Adapter.Enums.Side measuringSide, CameraTarget cameraTarget )
        {
            var axleString = JsParameterStrings.AxleTypeParameterString( axleType );
            var sideString = JsParameterStrings.MeasuringSideParameterString( measuringSide );
            var targetString = JsParameterStrings.CameraTargetParameterString( cameraTarget );

            // An empty string from a mapping means an unset target or an Unknown side, so the call
            // is logged and skipped instead of sending blanks to the script.
            if ( string.IsNullOrWhiteSpace( axleString ) ||
                 string.IsNullOrWhiteSpace( sideString ) ||
                 string.IsNullOrWhiteSpace( targetString ) )
            {
                Console.WriteLine( $"{nameof(ToeCamberRollHtmlContainer)}: Cannot Aim camera without all params set." );
                return;
            }

            // Argument order for aimCamera is axle, colour, side, target.
            this.HtmlContainer.ExecuteJavaScriptFunction( "aimCamera", axleString, BrandColor, sideString, targetString );
        }

        protected void ExecuteRollVehicle()
        {
            this.HtmlContainer.ExecuteJavaScriptFunction( "rollVehicle", BrandColor );
        }

        /// <summary>
        /// Re-evaluated on each use rather than stored, so it reflects the current global colour.
        /// </summary>
        private static string BrandColor => JsParameterStrings.GetGlobalBrandColorString();

        #endregion Html String properties
    }
}
