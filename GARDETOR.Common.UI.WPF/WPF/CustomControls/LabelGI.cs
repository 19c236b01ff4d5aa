/*
 * A Label subclass whose static constructor keys its default style to LabelGI.
 */
using System.Windows;
using System.Windows.Controls;

namespace GARDETOR.Common.UI.WPF.CustomControls
{
	public class LabelGI : Label
	{
		static LabelGI()
		{
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(LabelGI), new FrameworkPropertyMetadata(typeof(LabelGI)));

			
		}
	}
}
