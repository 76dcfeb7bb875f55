/*
 * Immutable action for the Adjust view that carries only a view mode. The private constructor
 * means instances come only from the three factory methods. Each call returns a new object, so
 * assigning a fresh action always counts as a property change, even when the mode repeats.
 */
namespace CALVENIA.CamAligner.HtmlContainerUtils.Adjust {
    public class AdjustHtmlAction {
        private AdjustHtmlAction(AdjustViewMode viewMode)
        {
            ViewMode = viewMode;
        }

        public static AdjustHtmlAction AimCameraAction()
        {
            return new AdjustHtmlAction(AdjustViewMode.AimCamera);
        }

        public static AdjustHtmlAction ShowComputerScreenAction()
        {
            return new AdjustHtmlAction(AdjustViewMode.ShowComputerScreen);
        }

        public static AdjustHtmlAction Disable()
        {
            return new AdjustHtmlAction(AdjustViewMode.Disabled);
        }

        public AdjustViewMode ViewMode { get; }
    }
}
