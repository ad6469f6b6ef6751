// Stand-in for office.dll's command bars.
using System.Collections.Generic;

namespace Microsoft.Office.Core
{
	public class CommandBar : List<string>
	{
	}

	public class CommandBars : Dictionary<string, CommandBar>
	{
	}
}
