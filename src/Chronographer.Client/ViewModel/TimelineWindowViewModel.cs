/*
 * A view model for one tracked window, built on ItemViewModel. It holds its time ranges, a color
 * and the app it belongs to. A single PropertyUpdater instance is static and shared by every
 * instance of the class. The color is read through GetColor, and only this class can write it. The
 * same holds for App and, through the protected setter, TimeRanges.
 */
using System.Windows.Media;
using Timeline.ViewModel;
using Windows;
using AppViewModels;

namespace Timeline.Windows
{
    class TimelineWindowViewModel : ItemViewModel, IWindowViewModel
    {
        /// <summary>
        /// Static, so one instance is created for the type and shared by every window view model.
        /// </summary>
        private static PropertyUpdater<WindowInfo, TimelineWindowViewModel> updater = new PropertyUpdater<WindowInfo, TimelineWindowViewModel>();

        private readonly WindowInfo model;

        private System.Collections.Generic.IReadOnlyObservableList<ITimeRangeViewModel> timeRanges;

        /// <summary>
        /// This overrides the base member, and the protected setter lets derived classes replace
        /// the list.
        /// </summary>
        public override System.Collections.Generic.IReadOnlyObservableList<ITimeRangeViewModel> TimeRanges 
        {
            get 
            { 
                return timeRanges; 
            }
            protected set
            {
                timeRanges = value;
            }
        }

        private Color color;

        public Color GetColor()
        {
            return color;
        }

        /// <summary>
        /// Private, so the color can only be changed from inside this class. GetColor returns the
        /// default color until this method is called.
        /// </summary>
        private void SetColor(Color value)
        {
            color = value;
        }

        private AppViewModel app;

        public AppViewModel App
        {
            get
            {
                return app;
            }
            private set
            {
                app = value;
            }
        }
    }
}
