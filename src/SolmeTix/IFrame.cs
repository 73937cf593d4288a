/*
 * The frame contract: change notification, plus showing or hiding a property by its name.
 */
using System.ComponentModel;

namespace SolmeTix
{
	public interface IFrame : INotifyPropertyChanged
	{
		void ShowAndEnable(string property);
		void Hide(string property);
	}
}
