/*
 * Exposes the running version and update actions from an IUpdateService. Version is read once at
 * construction, IsUpdateAvailable follows the service's change events through Post, and two
 * commands forward to the service's check and fetch calls.
 */
using System.ComponentModel.Composition;
using System.Windows.Input;
using Shared;

namespace Timeline.ViewModel
{
    [Export(typeof(IVersionViewModel))]
    class VersionViewModel : ViewModelBase, IVersionViewModel
    {
        private string inVersion;
        private ICommand inGetUpdateCommand;
        private bool inIsUpdateAvailable;
        private ICommand inCheckUpdateCommand;
        private readonly global::Updates.IUpdateService updateService;

        public string Version
        {
            get { return inVersion; }
            private set
            {
                inVersion = value;
            }
        }

        public ICommand GetUpdateCommand
        {
            get
            {
                // Created once on first read; GetCheckUpdateCommand below caches its command the
                // same way but is a method, not a property.
                if (inGetUpdateCommand == null)
                    inGetUpdateCommand = new RelayCommand(self => RequestUpdate());
                return inGetUpdateCommand;
            }
        }

        public bool IsUpdateAvailable
        {
            get { return inIsUpdateAvailable; }
            set
            {
                if (inIsUpdateAvailable != value)
                {
                    inIsUpdateAvailable = value;
                    OnPropertyChanged(nameof(IsUpdateAvailable));
                }
            }
        }

        public ICommand GetCheckUpdateCommand()
        {
            if (inCheckUpdateCommand == null)
                inCheckUpdateCommand = new RelayCommand(self => CheckForUpdateAsync());
            return inCheckUpdateCommand;
        }

        [ImportingConstructor]
        public VersionViewModel([Import] global::Updates.IUpdateService updateService)
        {
            this.updateService = updateService;
            Version = updateService.CurrentVersion.ToString();
            updateService.PropertyChanged += (o, e) =>
            {
                // Matches only when the service raises a change named IsUpdateAvailable, the same
                // name as this view model's property; the value is then read from the service
                // inside Post.
                if (e.PropertyName == nameof(IsUpdateAvailable))
                { 
                    Post(() => IsUpdateAvailable = updateService.IsUpdateAvailable);
                }
            };
        }

        public void RequestUpdate()
        {
            updateService.GetUpdate();
        }

        /// <summary>
        /// Because it is async void, it returns to the command at the first await and gives callers
        /// no task to observe.
        /// </summary>
        public async void CheckForUpdateAsync()
        {
            await updateService.CheckIsUpdateAvailable();
        }
    }
}
