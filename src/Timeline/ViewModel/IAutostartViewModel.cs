/*
 * Contract exposing a single readable and writable autostart flag.
 */
using System;

namespace Timeline.ViewModel
{
	interface IAutostartViewModel
	{
		Boolean IsAutostartEnabled { get; set; }
	}
}
