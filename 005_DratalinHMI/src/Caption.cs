/*
 * Extends the text display with a placement setting that defaults to Top; changing the placement,
 * like the inherited setters, stores the value and then calls NotifyControl.
 */
using System.Drawing;

namespace Dratalin.HMI
{
	public class Caption : TextDisplay
	{
		private CaptionPlacement m_placement;
		#region Constructors

		public Caption () : base ()
		{
			m_placement = CaptionPlacement.Top;
		}

		public Caption (	bool visible, CaptionPlacement placement,
								 string text, Font font, Color color)
			: base (visible, text, font, color)
		{
			m_placement = placement;
		}

		#endregion

		#region Accessors

		public CaptionPlacement Placement
		{
			get{return m_placement;}
			set
			{
				m_placement = value;
				NotifyControl ();
			}
		}

		#endregion
	}
}
