/*
 * Wraps a settable Action that controllers assign in their Bind and that callers invoke.
 */
using System;

namespace SolmeTix
{
	public class Command
	{
		public Action Execute { get; set; }
	}
}
