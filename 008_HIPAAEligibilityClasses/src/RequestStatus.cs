/*
 * Gives each request status an explicit integer from 0 to 6.
 */
namespace HIPAAEligibility.Classes
{
	public enum RequestStatus
	{ 
		ErrorsInRecord = 0,
		ReadyToSend = 1,
		SentFail = 2,
		Sent = 3,
		Received999 = 4,
		Rejected = 5,
		ResponseReceived = 6
	}
}
