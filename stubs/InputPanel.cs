// Stand-in for the handheld's soft keyboard, Microsoft.WindowsCE.Forms.InputPanel, which
// myVitalInfo creates and enables. There is no soft keyboard here: it does nothing.
using System.ComponentModel;

namespace Microsoft.WindowsCE.Forms
{
	/// <summary>The soft keyboard (does nothing).</summary>
	public class InputPanel : Component
	{
		/// <summary>Whether the keyboard is shown; kept, nothing else.</summary>
		public bool Enabled { get; set; }
	}
}
