/*
 * Holds one observable value; its setter raises PropertyChanged for Value on every set, even when
 * the new value equals the old one.
 */
using System.ComponentModel;

namespace SolmeTix
{
	public class Property<T> : INotifyPropertyChanged
	{
		private T value;

		public event PropertyChangedEventHandler PropertyChanged;

		public T Value
		{
			get { return this.value; }
			set
			{
				this.value = value;
				this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Value"));
			}
		}
	}
}
