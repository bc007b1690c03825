/*
 * Names the member search strategies; their values are implicit and start at 0 in declaration
 * order.
 */
namespace HIPAAEligibility.Classes
{
	public enum MemberSearchOptionNameEnum
	{
		PrimarySearch,
		MemberIDDateOfBirthLastNameSearch,
		MemberIDDateOfBirthFirstNameSearch,
		MemberIDNameSearch,
		NameDateOfBirthSearch,
		MemberIDDateOfBirthSearch,
	}
}
