namespace HIPAAEligibilityResponder.Classes
{
	/// <summary>
	/// Status of a stored 270 request. A request stored from a received file has no status yet;
	/// the workplace query lists the requests below Accepted.
	/// </summary>
	public enum EligibilityRequestStatus
	{
		Received = 0,
		Accepted = 1
	}
}
