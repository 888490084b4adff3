/*
 * Adds an attached IsEnabled property that lets a user reorder items inside one items control by
 * dragging. Turning it on wires mouse and drag handlers to the control. A press stores a start
 * point per control in a shared static dictionary. A move of at least 10 units with the left
 * button held starts a move drag that carries the chosen items and their source control. A drop
 * accepts only payloads from the same control and moves the first dragged item to the index of the
 * item under the pointer. Turning the property off removes the handlers and the stored point.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace DragDrop
{
	internal static class DragDropHelper
	{
		/// <summary>
		/// Keyed by control so each enabled control tracks its own press point; an entry is removed
		/// on mouse leave or when the property is turned off.
		/// </summary>
		private static Dictionary<ItemsControl, Point?> dragStartPoints = new Dictionary<ItemsControl, Point?>();

		#region Public static members

		#region IsEnabled attached

		public static bool GetIsEnabled(DependencyObject obj)
		{
			return (bool)obj.GetValue(IsEnabledProperty);
		}

		public static void SetIsEnabled(DependencyObject obj, bool value)
		{
			obj.SetValue(IsEnabledProperty, value);
		}

		/// <summary>
		/// Registered with a change callback, which is where handlers are attached or detached; the
		/// default value is false.
		/// </summary>
		public static readonly DependencyProperty IsEnabledProperty =
			DependencyProperty.RegisterAttached("IsEnabled", typeof(bool), typeof(DragDropHelper), new PropertyMetadata(OnIsEnabledPropertyChanged));

		#endregion
		#endregion

		private static void OnIsEnabledPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			// Must be set on an ItemsControl, because on any other element the cast yields null.
			ItemsControl itemsControl = d as ItemsControl;
			if ((bool)e.NewValue)
			{
				// AllowDrop lets the control receive drops, including drops from itself.
				itemsControl.AllowDrop = true;
				itemsControl.MouseMove += OnMouseMove;
				itemsControl.MouseLeftButtonDown += OnMouseLeftButtonDown;
				itemsControl.PreviewMouseLeftButtonDown += OnPreviewMouseLeftButtonDown;
				itemsControl.MouseLeave += OnMouseLeave;
				itemsControl.DragEnter += OnDragEnter;
				itemsControl.DragOver += OnDragOver;
				itemsControl.DragLeave += OnDragLeave;
				itemsControl.Drop += OnDrop;
				return;
			}
			// Turning the property off first drops the stored press point, then unsubscribes every
			// handler added above.
			dragStartPoints.Remove(itemsControl);
			itemsControl.MouseMove -= OnMouseMove;
			itemsControl.MouseLeftButtonDown -= OnMouseLeftButtonDown;
			itemsControl.PreviewMouseLeftButtonDown -= OnPreviewMouseLeftButtonDown;
			itemsControl.MouseLeave -= OnMouseLeave;
			itemsControl.DragEnter -= OnDragEnter;
			itemsControl.DragOver -= OnDragOver;
			itemsControl.DragLeave -= OnDragLeave;
			itemsControl.Drop -= OnDrop;
		}

		private static void OnMouseLeave(object sender, MouseEventArgs e)
		{
			ItemsControl itemsControl = sender as ItemsControl;
			// Forgetting the point on leave means a drag cannot start after re-entering with the
			// button still held until a new press happens.
			dragStartPoints.Remove(itemsControl);
		}

		private static void OnPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			ItemsControl itemsControl = sender as ItemsControl;
			// Both the preview and the bubbling press handlers record the point, so a point is
			// stored even if an item container marks the bubbling press as handled.
			dragStartPoints[itemsControl] = e.GetPosition(itemsControl);
		}

		private static void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			ItemsControl itemsControl = sender as ItemsControl;
			dragStartPoints[itemsControl] = e.GetPosition(itemsControl);
		}

		private static void OnMouseMove(object sender, MouseEventArgs e)
		{
			ItemsControl itemsControl = sender as ItemsControl;
			// A drag can begin only while the left button is held and after a press has been
			// recorded for this control.
			if (e.LeftButton == MouseButtonState.Pressed && dragStartPoints.ContainsKey(itemsControl))
			{
				Point? start = dragStartPoints[itemsControl];
				FrameworkElement element = sender as FrameworkElement;
				if (start.HasValue)
				{
					// The threshold is a straight-line distance, so a move from (0,0) to (6,8) has
					// length 10 and starts the drag.
					if ((e.GetPosition(itemsControl) - start.Value).Length >= 10d)
					{
						List<object> items = new List<object>();
						// Which items are dragged depends on the control: every selected item for
						// a multi-selector, the single selected item for a selector, and otherwise
						// the item under the pointer.
						MultiSelector multiSelector = sender as MultiSelector;
						if (multiSelector != null)
						{
							foreach (object selected in multiSelector.SelectedItems)
							{
								items.Add(selected);
							}
						}
						else
						{
							Selector selector = sender as Selector;
							if (selector != null)
							{
								if (selector.SelectedItem != null)
								{
									items.Add(selector.SelectedItem);
								}
							}
							else
							{
								// For a plain items control, the data context of the element under
								// the pointer finds its container, and the container's index picks
								// the item from ItemsSource, which must be an IList.
								DependencyObject container = itemsControl.ItemContainerGenerator.ContainerFromItem(((FrameworkElement)e.OriginalSource).DataContext);
								IList source = itemsControl.ItemsSource as IList;
								if (source != null && container != null)
								{
									int index;
									if ((index = itemsControl.ItemContainerGenerator.IndexFromContainer(container)) != -1)
									{
										items.Add(source[index]);
									}
								}
							}
						}
						// With nothing chosen, no drag starts; the payload tags the items with
						// their source control so drop targets can reject foreign data.
						if (items.Count > 0)
						{
							System.Windows.DragDrop.DoDragDrop(element, new DragPayload(itemsControl, items), DragDropEffects.Move);
						}
					}
				}
			}
		}

		private static void OnDragOver(object sender, DragEventArgs e)
		{
			DragDropEffects effects = DragDropEffects.None;
			// Move is offered only when the payload came from this same control; any other data
			// shows no drop effect.
			if (e.Data.GetDataPresent(typeof(DragPayload)) && ((DragPayload)e.Data.GetData(typeof(DragPayload))).Parent == sender)
			{
				effects = DragDropEffects.Move;
			}
			e.Effects = effects;
			e.Handled = true;
		}

		private static void OnDragEnter(object sender, DragEventArgs e)
		{
		}

		private static void OnDragLeave(object sender, DragEventArgs e)
		{
		}

		private static void OnDrop(object sender, DragEventArgs e)
		{
			ItemsControl itemsControl = sender as ItemsControl;
			// Drops of other data or from another control change nothing but are still marked
			// handled.
			if (itemsControl != null && e.Data.GetDataPresent(typeof(DragPayload)))
			{
				DragPayload payload = (DragPayload)e.Data.GetData(typeof(DragPayload));
				if (itemsControl == payload.Parent)
				{
					// The target index comes from the container of the item under the pointer; a
					// drop on empty space, or on a container with no index, inserts at 0.
					DependencyObject container = itemsControl.ItemContainerGenerator.ContainerFromItem(((FrameworkElement)e.OriginalSource).DataContext);
					IList source = itemsControl.ItemsSource as IList;
					if (source != null && source.Count > 0)
					{
						int index = 0;
						if (container != null)
						{
							if ((index = itemsControl.ItemContainerGenerator.IndexFromContainer(container)) == -1)
							{
								index = 0;
							}
						}
						// Only the first dragged item moves. Removing before inserting shifts
						// later indices: dropping b onto d in [a,b,c,d] first gives [a,c,d], then
						// inserts at 3 to give [a,c,d,b].
						source.Remove(payload.Items[0]);
						source.Insert(index, payload.Items[0]);
					}
				}
			}
			e.Handled = true;
		}

		/// <summary>
		/// The drag's data object, holding the dragged items and the control they came from, which
		/// the drag-over and drop handlers compare against the target.
		/// </summary>
		private class DragPayload
		{
			public IList Items { get; set; }
			public ItemsControl Parent { get; set; }

			public DragPayload(ItemsControl parent, IList items)
			{
				Parent = parent;
				Items = items;
			}
		}
	}
}
