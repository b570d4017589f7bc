/*
 * Lists the three status-bar behaviours, from Ignore through RespectButtons to Respect.
 */
namespace ChartboostSDK
{
	public enum CBStatusBarBehavior
	{
		Ignore,
		RespectButtons,
		Respect,
	}
}
