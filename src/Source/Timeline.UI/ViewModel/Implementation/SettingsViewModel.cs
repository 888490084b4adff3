/*
 * Edits application preferences on a copy: the constructor fills four editable properties from an
 * IPreferences service, Apply writes them back through a second static updater and raises
 * ApplyClicked, and Cancel only raises CancelClicked. Changes the service announces later are
 * copied in one property at a time, by the name the event carries. Edits stay local to this view
 * model until Apply runs, so a window can discard them by calling Reset or by dropping the
 * instance.
 */
using System;
using System.ComponentModel.Composition;
using System.Windows.Input;
using Preferences;
using Shared;

namespace Timeline.ViewModel
{
    [Export(typeof(ISettingsViewModel))]
    class SettingsViewModel : ViewModelBase, ISettingsViewModel
    {
        private bool inTopmost;
        private bool inCheckForUpdates;
        private string inExportFolder;
        private bool inIsAutostartEnabled;
        private ICommand inApplyCommand;
        private ICommand inCancelCommand;

        /// <summary>
        /// Static, so every instance shares it; it is typed from IPreferences to this class and is
        /// used by Reset and by the service change handler.
        /// </summary>
        private static readonly
            PropertyUpdater<IPreferences, SettingsViewModel> load = new PropertyUpdater<IPreferences, SettingsViewModel>();
        /// <summary>
        /// Runs in the reverse direction of load and is used only by Apply.
        /// </summary>
        private static readonly 
            PropertyUpdater<SettingsViewModel, IPreferences> save = new PropertyUpdater<SettingsViewModel, IPreferences>();

        private readonly IPreferences settings;

        /// <summary>
        /// Determines whether the application should be always on top
        /// </summary>
        public bool Topmost
        {
            get { return inTopmost; }
            set
            {
                if (inTopmost != value)
                {
                    inTopmost = value;
                    OnPropertyChanged(nameof(Topmost));
                }
            }
        }
        /// <summary>
        /// Determines whether checking for updates in the background is enabled
        /// </summary>
        public bool CheckForUpdates
        {
            get { return inCheckForUpdates; }
            set
            {
                if (inCheckForUpdates != value)
                {
                    inCheckForUpdates = value;
                    OnPropertyChanged(nameof(CheckForUpdates));
                }
            }
        }
        /// <summary>
        /// Determines where to store exported visualisation files
        /// </summary>
        public string ExportFolder
        {
            get { return inExportFolder; }
            set
            {
                if (inExportFolder != value)
                {
                    inExportFolder = value;
                    OnPropertyChanged(nameof(ExportFolder));
                }
            }
        }

        /// <summary>
        /// Determines whether Timeline should start automatically after login
        /// </summary>
        public bool IsAutostartEnabled
        {
            get { return inIsAutostartEnabled; }
            set
            {
                if (inIsAutostartEnabled != value)
                {
                    inIsAutostartEnabled = value;
                    OnPropertyChanged(nameof(IsAutostartEnabled));
                }
            }
        }

        /// <summary>
        /// Command that saves entered settings
        /// </summary>
        public ICommand ApplyCommand
        {
            get
            {
                // Created on first read and reused afterwards, so bindings always receive the same
                // command instance.
                if (inApplyCommand == null)
                    inApplyCommand = new RelayCommand(self => Apply());
                return inApplyCommand;
            }
        }

        /// <summary>
        /// Command that discards entered settings
        /// </summary>
        public ICommand CancelCommand
        {
            get
            {
                if (inCancelCommand == null)
                    inCancelCommand = new RelayCommand(self => Cancel());
                return inCancelCommand;
            }
        }

        /// <summary>
        /// DI ctor
        /// </summary>
        [ImportingConstructor]
        public SettingsViewModel([Import] IPreferences service)
        {
            settings = service;

            // Runs before the subscription below, so the initial copy does not depend on any
            // service event.
            Reset();

            // A service change to one property overwrites that property here, even if the user has
            // edited it and not yet applied it. The lambda keeps this view model reachable from
            // the service for as long as the service lives.
            service.PropertyChanged += (o, e) => load.UpdateProperty(e.PropertyName, service, this);
        }

        /// <summary>
        /// Copies current settings from underlying service
        /// </summary>
        public void Reset()
        {
            load.UpdateProperties(settings, this);
        }

        /// <summary>
        /// Pushes entered settings to underlying service
        /// </summary>
        public void Apply()
        {
            // Saving comes before the event, so ApplyClicked handlers already see the new values
            // in the service.
            save.UpdateProperties(this, settings);
            OnApplyClicked(new EventArgs());
        }

        /// <summary>
        /// Called when window wants to Cancel
        /// </summary>
        public void Cancel()
        {
            // Leaves the edited values in place; a later Reset is what restores them from the
            // service.
            OnCancelClicked(new EventArgs());
        }

        public event EventHandler<EventArgs> ApplyClicked;
        protected virtual void OnApplyClicked(EventArgs e)
        {
            ApplyClicked?.Invoke(this, e);
        }
        public event EventHandler<EventArgs> CancelClicked;
        protected virtual void OnCancelClicked(EventArgs e)
        {
            CancelClicked?.Invoke(this, e);
        }
    }
}
