using System;
using System.IO;
using System.Reflection;

namespace Timeline.ViewModel
{
	/// <summary>
	/// Copies the readable properties of a source to the writable properties of a target with the same name.
	/// </summary>
	class PropertyUpdater<TSource, TTarget>
	{
		private const BindingFlags Flags = BindingFlags.Public | BindingFlags.Instance;
		private readonly Dictionary<string, Tuple<PropertyInfo, PropertyInfo>> _pairs;

		public PropertyUpdater()
		{
			_pairs = new Dictionary<string, Tuple<PropertyInfo, PropertyInfo>>();
			foreach (var source in typeof(TSource).GetProperties(Flags))
			{
				var target = typeof(TTarget).GetProperty(source.Name, Flags);
				try
				{
					if (target != null && source.CanRead && source.GetIndexParameters().Length == 0 && target.GetSetMethod(true) != null && target.PropertyType.IsAssignableFrom(source.PropertyType))
						_pairs[source.Name] = Tuple.Create(source, target);
				}
				catch (FileNotFoundException)
				{
					// a property of a type that can't be loaded here (WPF outside Windows) has no pair
				}
			}
		}

		public void UpdateProperties(TSource source, TTarget target)
		{
			foreach (var name in _pairs.Keys)
				UpdateProperty(name, source, target);
		}

		public void UpdateProperty(string name, TSource source, TTarget target)
		{
			Tuple<PropertyInfo, PropertyInfo> pair;
			if (name != null && _pairs.TryGetValue(name, out pair))
				pair.Item2.SetValue(target, pair.Item1.GetValue(source));
		}
	}
}
