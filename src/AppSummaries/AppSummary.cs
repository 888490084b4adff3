/*
 * Wraps one ApplicationSummary model as a view model. Scalar values are copied across by a single
 * PropertyUpdater that all instances share, and each later change the model reports is copied
 * again by name. The window list is built only once, with one WindowSummaryViewModel per model
 * window. Only Icon and IsExpanded raise change notifications from their setters.
 */
using System;
using System.Drawing;
using System.Linq;

using System.Collections.ObjectModel;
using System.Windows.Media;
using Timeline.ViewModel;
using WindowSummary;

namespace AppSummaries
{
	class AppSummary : BasePropertyChanged, IAppSummaryViewModel
	{
		private String _name;
		private String _filePath;
		private TimeSpan _time;
		private ReadOnlyCollection<IWindowSummaryViewModel> _windows;
		private Double _rate;
		private ImageSource _icon;
		private Boolean _isExpanded;
		private static PropertyUpdater<ApplicationSummary, AppSummary> Updater;

		public String Name { get { return _name; } private set { _name = value; } }
		public String FilePath { get { return _filePath; } private set { _filePath = value; } }
		public TimeSpan Time { get { return _time; } private set { _time = value; } }
		public ReadOnlyCollection<IWindowSummaryViewModel> Windows { get { return _windows; } private set { _windows = value; } }
		public Double Rate { get { return _rate; } private set { _rate = value; } }
		public ImageSource Icon { get { return _icon; } private set { if (_icon != value) { _icon = value; OnPropertyChanged("Icon"); } } }
		public Boolean IsExpanded { get { return _isExpanded; } set { if (_isExpanded != value) { _isExpanded = value; OnPropertyChanged("IsExpanded"); } } }

		static AppSummary()
		{
			Updater = new PropertyUpdater<ApplicationSummary, AppSummary>();
		}
		public AppSummary(ApplicationSummary model)
		{
			// The model's current values are copied first, so the instance is filled before the
			// change subscription below exists.
			Updater.UpdateProperties(model, this);
			Windows = new ReadOnlyCollection<IWindowSummaryViewModel>(model.Windows.Select(w => new WindowSummaryViewModel(w)).ToList<IWindowSummaryViewModel>());
			// Each model change is passed to Post as an action that copies just the named
			// property.
			model.PropertyChanged += (o, e) => Post(() => Updater.UpdateProperty(e.PropertyName, model, this));
		}
	}
}
