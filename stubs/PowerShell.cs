// Stands in for the PowerShell namespaces System.Management.Automation(.Runspaces): the code imports them
// but calls nothing in them, so each holds one placeholder type.
namespace System.Management.Automation
{
	public class Placeholder
	{
	}
}

namespace System.Management.Automation.Runspaces
{
	public class Placeholder
	{
	}
}
