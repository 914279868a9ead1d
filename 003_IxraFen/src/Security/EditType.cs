/*
 * Combinable edit rights; All joins Browse through Others, without None.
 */
using System;

namespace IxraFen.Security
{
	[Flags]
	public enum EditType
	{
		None = 0x1,
		Browse = 0x2,
		Add = 0x4,
		Edit = 0x8,
		Delete = 0x10,
		Print = 0x20,
		Others = 0x40,
		All = 0x7E
	}
}
