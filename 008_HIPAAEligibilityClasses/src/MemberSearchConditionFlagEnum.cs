/*
 * Each search field has its own bit, so conditions combine with OR, for example MemberId|LastName
 * = 3.
 */
using System;

namespace HIPAAEligibility.Classes
{
	[Flags]
	public enum MemberSearchConditionFlagEnum
	{
		MemberId = 0x1,
		LastName = 0x2,
		FirstName = 0x4,
		MemberBirthday = 0x8
	}
}
