/*
 * Combinable flags None, Enabled and Visible, each one bit.
 */
using System;

namespace IxraFen.Security
{
	[Flags]
	public enum SecurityType
	{
		None = 0x1, 
		Enabled = 0x2,
		Visible = 0x4
	}
}
