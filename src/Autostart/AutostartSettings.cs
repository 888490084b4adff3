/*
 * Mirrors the injected autostart setting into a bindable flag and writes flag changes back,
 * keeping both sides in step.
 */
using System;
using System.ComponentModel.Composition;
using Timeline.View;
using Timeline.ViewModel;
using Shared;

namespace Autostart
{
	[Export(typeof(IAutostartViewModel))]
	class AutostartSettings : ViewModelBase, IAutostartViewModel
	{
		private Boolean _isAutostartEnabled;
		private readonly IAutostartSettings _service;

		public Boolean IsAutostartEnabled { get { return _isAutostartEnabled; } set { if (_isAutostartEnabled != value) { _isAutostartEnabled = value; OnPropertyChanged("IsAutostartEnabled"); } } }


		[ImportingConstructor]
		public AutostartSettings([Import] IAutostartSettings service)
		{
			_service = service;
			IsAutostartEnabled = service.IsAutostartEnabled;
			service.PropertyChanged += (o, e) => IsAutostartEnabled = service.IsAutostartEnabled;
			// Any property change here writes back to the service; the setter's equality check
			// stops an echoed value from raising again.
			PropertyChanged += (o, e) => service.IsAutostartEnabled = IsAutostartEnabled;
		}
	}
}
