/*
 * A base frame with observable Exists and Enabled flags and a list of attached extension objects.
 * Set raises PropertyChanged only when the value actually changes. ExtendBy appends an extension
 * and raises Extended, and As returns the first extension of the requested type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace SolmeTix
{
	public class Frame : IFrame
	{
		private readonly List<object> extensions = new List<object>();
		private bool exists = true;
		private bool enabled = true;

		public event PropertyChangedEventHandler PropertyChanged;

		public event Action<object> Extended;

		public bool Exists
		{
			get { return this.exists; }
			set { this.Set(ref this.exists, value, "Exists"); }
		}

		public bool Enabled
		{
			get { return this.enabled; }
			set { this.Set(ref this.enabled, value, "Enabled"); }
		}

		public void ShowAndEnable(string property)
		{
			// Finds a public property by name through reflection and boxes true into it, so the
			// property must be a settable bool; Enabled is set afterwards.
			this.GetType().GetProperty(property).SetValue(this, true);
			this.Enabled = true;
		}

		public void Hide(string property)
		{
			this.GetType().GetProperty(property).SetValue(this, false);
		}

		public void ExtendBy<T>(T extension) where T : class
		{
			this.extensions.Add(extension);
			this.Extended?.Invoke(extension);
		}

		public T As<T>() where T : class
		{
			// Returns the earliest-added match, so with two extensions of one type the second is
			// never returned; returns null when none match.
			return this.extensions.OfType<T>().FirstOrDefault();
		}

		protected void Set(ref bool field, bool value, string property)
		{
			// Equal values return early, so setting Exists to true twice fires only one event.
			if (field == value)
				return;

			field = value;
			this.FirePropertyChanged(property);
		}

		protected void FirePropertyChanged(string property)
		{
			this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(property));
		}
	}
}
