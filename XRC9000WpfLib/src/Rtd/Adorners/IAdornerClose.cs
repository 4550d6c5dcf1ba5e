/*
 * Lets a closable adorner tell listeners that it has closed.
 */
using System;

namespace XRC9000WpfLib.Rtd.Adorners
{
	public interface IAdornerClose
	{
		event EventHandler AdornerClosed;
	}
}
