/*
 * Base view model for a closable docked window: closing only sets IsClosed, which notifies
 * listeners, and CanClose starts as true.
 */
using System;
using System.Windows.Input;
using Timeline.ViewModel;

namespace DockWindows
{
	class DockWindow : BasePropertyChanged, IDockWindowViewModel
    {
        private String _title;
        private ICommand _closeCommand;
        private Boolean _isClosed;
        private Boolean _canClose;

        /// <summary>
        /// Title raises no change notification, unlike the flags below.
        /// </summary>
        public String Title { get { return _title; } set { _title = value; } }
        public ICommand CloseCommand { get { if (_closeCommand == null) _closeCommand = new RelayCommand(obj => Close()); return _closeCommand; } }
        public Boolean IsClosed { get { return _isClosed; } set { if (_isClosed != value) { _isClosed = value; OnPropertyChanged("IsClosed"); } } }
        public Boolean CanClose { get { return _canClose; } set { if (_canClose != value) { _canClose = value; OnPropertyChanged("CanClose"); } } }

        public DockWindow() : base()
        {
	        CanClose = true;
        }

        /// <summary>
        /// Closing twice raises one notification, since the setter notifies only when the value
        /// changes.
        /// </summary>
        public void Close()
        {
	        IsClosed = true;
        }
    }
}
