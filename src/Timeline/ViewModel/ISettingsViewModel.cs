/*
 * Settings contract that can be reset and announces apply and cancel clicks.
 */
using System;

namespace Timeline.ViewModel
{
	interface ISettingsViewModel
	{
		void Reset();
		event EventHandler<EventArgs> ApplyClicked;
		event EventHandler<EventArgs> CancelClicked;
	}
}
