using System;
using System.Collections.Generic;

namespace HIPAAEligibility.Classes
{
    /// <summary>
    /// responsisble for holding and validating search parameters
    /// </summary>
    public class MemberSearchOption
    {
        /// <summary>
        /// Name of the search option
        /// </summary>
        public string SearchOptionName { get; set; }

        /// <summary>
        /// member identfier is on the list of required fields
        /// </summary>
        public bool MemberIdRequired { get; set; }

        /// <summary>
        /// Last name is on the list of required fields
        /// </summary>
        public bool LastNameRequired { get; set; }

        /// <summary>
        /// firstname is on the list of required fields
        /// </summary>
        public bool FirstNameRequired { get; set; }

        /// <summary>
        /// is DOB on the list of required fields
        /// </summary>
        public bool MemberBirthdayRequired { get; set; }

        /// <summary>
        /// default search options. Contains standard combination of possible search options
        /// </summary>
        public static List<MemberSearchOption> DefaultMemberSearchOptions = new List<MemberSearchOption>()
        {
            new MemberSearchOption() { SearchOptionName = "Primary Search", MemberIdRequired = true, LastNameRequired = true, FirstNameRequired = true, MemberBirthdayRequired= true},
            new MemberSearchOption() { SearchOptionName = "Member ID/Date of Birth/Last Name Search", MemberIdRequired = true, LastNameRequired = true, FirstNameRequired = false, MemberBirthdayRequired= true},
            new MemberSearchOption() { SearchOptionName = "Member ID/Date of Birth/First Name Search", MemberIdRequired = true, LastNameRequired = false, FirstNameRequired = true, MemberBirthdayRequired= true},
            new MemberSearchOption() { SearchOptionName = "Member ID/Name Search", MemberIdRequired = true, LastNameRequired = true, FirstNameRequired = true, MemberBirthdayRequired= false},
            new MemberSearchOption() { SearchOptionName = "Name/Date of Birth Search", MemberIdRequired = false, LastNameRequired = true, FirstNameRequired = true, MemberBirthdayRequired= true},
            new MemberSearchOption() { SearchOptionName = "Member ID/Date of Birth Search", MemberIdRequired = true, LastNameRequired = false, FirstNameRequired = false, MemberBirthdayRequired= true},
        };




        /// <summary>
        /// Checks the criteria in a fixed order and returns the first failure, so the caller gets
        /// only one error code. If MemberIdRequired is set for a dependent, a missing subscriber ID
        /// is reported before a missing patient ID.
        /// </summary>
        public (bool, CoveredMembersSearchResults) ValidateSearchParams(CoveredMemberSearchParams searchParameters)
        {
            if (this.MemberIdRequired)
            {
                // For a dependent, the subscriber's ID is required as well as the member's own ID.
                if (searchParameters.IsDependent && string.IsNullOrWhiteSpace(searchParameters.Subscriber.MemberID))
                    return (false, CoveredMembersSearchResults.InvalidOrMissingSubscriberOrInsuredID);

                if (string.IsNullOrWhiteSpace(searchParameters.MemberID))
                    return (false, CoveredMembersSearchResults.InvalidOrMissingPatientID);

            }

            // The error code depends on whether the name belongs to a patient (dependent) or a
            // subscriber.
            if (this.LastNameRequired && string.IsNullOrWhiteSpace(searchParameters.LastName))
                return (false, searchParameters.IsDependent == true ? CoveredMembersSearchResults.InvalidOrMissingPatientLastName : CoveredMembersSearchResults.InvalidOrMissingSubscriberLastName);    
            

            if (this.FirstNameRequired && string.IsNullOrWhiteSpace(searchParameters.FirstName))
                return (false, searchParameters.IsDependent == true ? CoveredMembersSearchResults.InvalidOrMissingPatientFirstName : CoveredMembersSearchResults.InvalidOrMissingSubscriberFirstName);

            if (this.MemberBirthdayRequired && string.IsNullOrWhiteSpace(searchParameters.DOB))
                return (false, CoveredMembersSearchResults.InvalidOrMissingDateofBirth);

            // DOB is parsed with the current culture. MinValue and MaxValue count as invalid
            // because they are the defaults for missing dates.
            if (this.MemberBirthdayRequired && !string.IsNullOrWhiteSpace(searchParameters.DOB))
            {
                DateTime dtValue;
                if (!DateTime.TryParse(searchParameters.DOB, out dtValue) || dtValue == DateTime.MinValue || dtValue == DateTime.MaxValue)
                    return (false, CoveredMembersSearchResults.InvalidOrMissingDateofBirth);
            }
         
            return (true, CoveredMembersSearchResults.Success);

        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="obj">The object to compare with the current object.</param>
        /// <returns>
        /// <c>true</c> if the specified object  is equal to the current object; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            // Equality ignores SearchOptionName, so two options with the same required fields are
            // equal even if their names differ.
            MemberSearchOption msQuaryOptions = obj as MemberSearchOption;

            if (msQuaryOptions == null) return false;

            return MemberIdRequired == msQuaryOptions.MemberIdRequired &&
                   LastNameRequired == msQuaryOptions.LastNameRequired &&
                   FirstNameRequired == msQuaryOptions.FirstNameRequired &&
                   MemberBirthdayRequired == msQuaryOptions.MemberBirthdayRequired;
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        public override int GetHashCode()
        {
            // The hash uses the same four flags as Equals, so equal options always hash alike.
            var hashCode = 232874304;
            hashCode = hashCode * -1521134295 + MemberIdRequired.GetHashCode();
            hashCode = hashCode * -1521134295 + LastNameRequired.GetHashCode();
            hashCode = hashCode * -1521134295 + FirstNameRequired.GetHashCode();
            hashCode = hashCode * -1521134295 + MemberBirthdayRequired.GetHashCode();
            return hashCode;
        }



        /// <summary>
        /// Packs the flags as bits: MemberId=1, LastName=2, FirstName=4, Birthday=8. For example,
        /// "Member ID/Date of Birth Search" gives 1|8 = 9.
        /// </summary>
        public MemberSearchConditionFlagEnum GetFlag()
        {
            return (MemberSearchConditionFlagEnum)((this.MemberIdRequired ? 1 : 0) |
                                                   (this.LastNameRequired ? 2 : 0) |
                                                   (this.FirstNameRequired ? 4 : 0) |
                                                   (this.MemberBirthdayRequired ? 8 : 0));



        }
        
        /// <summary>
        /// This is the inverse of GetFlag, so the enum members must match the bit values used
        /// there. The name is not changed.
        /// </summary>
        public void SetFlag(MemberSearchConditionFlagEnum result)
        {
            this.MemberIdRequired       = result.HasFlag(MemberSearchConditionFlagEnum.MemberId);
            this.LastNameRequired       = result.HasFlag(MemberSearchConditionFlagEnum.LastName);
            this.FirstNameRequired      = result.HasFlag(MemberSearchConditionFlagEnum.FirstName);
            this.MemberBirthdayRequired = result.HasFlag(MemberSearchConditionFlagEnum.MemberBirthday);
 
            
        }

        /// <summary>
        /// Implements the operator ==.
        /// </summary>
        /// <param name="a">a.</param>
        /// <param name="b">The b.</param>
        /// <returns>
        /// The result of the operator.
        /// </returns>
        public static bool operator ==(MemberSearchOption a, MemberSearchOption b)
        {
            // If both are null, or both are same instance, return true.
            if (System.Object.ReferenceEquals(a, b)) return true;

            // If one is null, but not both, return false.
            if (((object)a == null) || ((object)b == null)) return false;

            // Compares the same fields as Equals, so == and Equals agree.
            if (a.MemberIdRequired == b.MemberIdRequired &&
                a.LastNameRequired == b.LastNameRequired &&
                a.FirstNameRequired == b.FirstNameRequired &&
                a.MemberBirthdayRequired == b.MemberBirthdayRequired) return true;

            else return false;
        }

        /// <summary>
        /// Implements the operator !=.
        /// </summary>
        /// <param name="a">a.</param>
        /// <param name="b">The b.</param>
        /// <returns>
        /// The result of the operator.
        /// </returns>
        public static bool operator !=(MemberSearchOption a, MemberSearchOption b)
        {
            return !(a == b);
        }


    }
}
