/*
 * Names four reasons a click can fail: an invalid or unrecognised URI, the age gate, or an
 * internal error.
 */
namespace ChartboostSDK
{
	public enum CBClickError
	{
		UriInvalid,
		UriUnrecognized,
		AgeGateFailure,
		Internal,
	}
}
