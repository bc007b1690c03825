/*
 * Builds search criteria for a covered member from an eligibility request record and normalizes
 * the last name for matching. The request constructor reads the patient either as the subscriber,
 * when field 60 is "Y", or as a dependent. In the dependent case it also fills a separate
 * Subscriber object from the subscriber fields. Setting LastName always recomputes
 * LastNameNormalized: the text is upper-cased, dots are removed, suffix and title words after the
 * first word are dropped, and listed punctuation becomes spaces. GeCoveredMemberSearchString turns
 * the collected values into a readable description of what was searched for.
 */
using DynamicArrayNamespace;
using HIPAAUtilities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace HIPAAEligibility.Classes
{
    public class CoveredMemberSearchParams
    {
        /// <summary>
        /// Backing field for LastName; it is written only through the setter or NormalizeName, so
        /// LastNameNormalized stays derived from it.
        /// </summary>
        private string _lastName;
        public string LastName
        {
            get
            {
                return _lastName;
            }
            set
            {
                _lastName = value;
                // Every assignment re-derives LastNameNormalized, including the empty string set
                // by the constructors, which yields "".
                NormalizeName(this);
            }
        }

        /// <summary>
        /// Works on the instance passed in, not on this, so GetSubscriberFromRequest can reuse it
        /// for the Subscriber object. Example: " smith jr. " is trimmed and upper-cased to "SMITH
        /// JR.", loses its dot to become "SMITH JR", splits into SMITH and JR, and keeps only
        /// SMITH, which gives "SMITH".
        /// </summary>
        private void NormalizeName(CoveredMemberSearchParams member)
        {
            member._lastName = member._lastName.Trim();
            string temp = member.LastName.ToUpper();
            temp = temp.Replace(".", "");
            // Splitting on consecutive separators, such as ", ", produces empty words.
            string[] words = temp.Split(new char[] { ' ', ',', '/' });
            temp = "";
            bool firstWord = false;
            // The first word is always kept, even when it is itself a suffix. Later words are
            // tested with a substring match against the whole list text, so any word found inside
            // that text is dropped, including empty pieces and single letters such as "S".
            foreach (string word in words)
                if (!firstWord || !"JR, SR, I, II, III, IV, V, RN, MD, MR, MS, DR, MRS, PHD, REV, ESQ".Contains(word))
                {
                    temp += word + " ";
                    if (!firstWord) firstWord = true;
                }
            // Applied after the suffix filter, so a name like "O'Brien-Smith" stays one word there
            // and only now becomes "O BRIEN SMITH".
            var charsToRemove = new List<char>() { '!', '"', '&', '\'', '(', ')', '*', '+', ',', '-', '.', '/', ':', ';', '?', '=' };
            var chars = temp.ToCharArray();
            for (int i = 0; i < chars.Length; i++)
            {
                if (charsToRemove.Contains(chars[i]))
                {
                    chars[i] = ' ';
                }
            }
            temp = new string(chars);
            // The trailing space added after each kept word is removed here.
            member.LastNameNormalized = temp.Trim(' ');
        }

        /// <param name="strDateD4">D8 properly formatted</param>
        /// <returns>yyyy-MM-dd</returns>
        private string GetDbDate(string strDateD4)
        {
            DateTime checkDate;
            // Parses with the shared English culture and returns "" when parsing fails or yields
            // DateTime.MinValue. For example, "03/15/1980" gives "1980-03-15".
            if (DateTime.TryParse(strDateD4, StringFunc.EngCulture, System.Globalization.DateTimeStyles.None, out checkDate)
                && checkDate != DateTime.MinValue)
            {
                return checkDate.ToString("yyyy-MM-dd");
            }
            return "";
        }

        public string FirstName { get; set; }
        public string MemberID { get; set; }
        public string DOB { get; set; }
        /// <summary>
        /// Null when the request has no values in the chosen field, which lets the constructor fall
        /// back to another field with ??.
        /// </summary>
        public string[] AddIDs { get; set; }
        /// <summary>
        /// Derived by NormalizeName; anything assigned here directly is replaced the next time
        /// LastName is set.
        /// </summary>
        public string LastNameNormalized { get; set; }
        public string Gender { get; set; }

        public bool IsDependent { get; set; }
        public string BirthSequenceNumber { get; set; }
        /// <summary>
        /// Set only for a dependent request; it stays null when the patient is the subscriber or
        /// when the request is null.
        /// </summary>
        public CoveredMemberSearchParams Subscriber { get; private set; }

        /// <summary>
        /// Copies every value of the given field in order, converting the request's one-based value
        /// index to the zero-based array index.
        /// </summary>
        private string[] GetAdditionalIDs(DynamicArray EligRequest, int field)
        {
            string[] ret = null;

            var len = EligRequest.Field(field).count;
            if (len > 0)
            {
                ret = new string[len];
                for (int i = 0; i < len; i++)
                {
                    ret[i] = EligRequest.Value(field, i + 1).StringValue;
                }
            }
            return ret;
        }


        /// <summary>
        /// With a null request only the name, ID and DOB are set to ""; Gender, IDs and Subscriber
        /// keep their defaults.
        /// </summary>
        public CoveredMemberSearchParams(DynamicArray EligRequest)
        {
            if (EligRequest == null)
            {
                LastName = "";
                FirstName = "";
                MemberID = "";
                DOB = "";
                return;
            }
            // Field 60 "Y" means the patient is the subscriber, so this object is filled from the
            // subscriber fields and no Subscriber object is created.
            if (EligRequest.Field(60).StringValue == "Y")       //CSN == "Y"
            {
                GetSubscriberFromRequest(this, EligRequest);
                BirthSequenceNumber = EligRequest.Value(61, 2).StringValue;
            }
            else
            {
                BirthSequenceNumber = EligRequest.Field(93).StringValue;
                IsDependent = true;
                LastName = EligRequest.Value(75, 1).StringValue;
                FirstName = EligRequest.Value(75, 2).StringValue;
                MemberID = EligRequest.Value(75, 6).StringValue;
                // A dependent with no ID of its own is searched by the subscriber's ID from field
                // 43.
                if (MemberID == "")
                    MemberID = EligRequest.Value(43, 6).StringValue;
                DOB = GetDbDate(EligRequest.Oconv("D4/", new[] { 90 }));
                // Dependent additional IDs come from field 82 and fall back to the subscriber's
                // field 50 when field 82 is empty.
                AddIDs = GetAdditionalIDs(EligRequest, 82) ?? GetAdditionalIDs(EligRequest, 50);
                Gender = EligRequest.Field(91).StringValue;
                NormalizeName(this);
                // Built with the parameterless constructor first so its fields are non-null before
                // the subscriber values overwrite them.
                Subscriber = new CoveredMemberSearchParams();
                GetSubscriberFromRequest(Subscriber, EligRequest);
            }
        }

        /// <summary>
        /// Sets LastName first, because the setter normalizes it; the explicit NormalizeName call
        /// at the end repeats that derivation.
        /// </summary>
        private void GetSubscriberFromRequest(CoveredMemberSearchParams member, DynamicArray EligRequest)
        {
            member.LastName = EligRequest.Value(43, 1).StringValue;
            member.FirstName = EligRequest.Value(43, 2).StringValue;
            member.MemberID = EligRequest.Value(43, 6).StringValue;
            member.DOB = GetDbDate(EligRequest.Oconv("D4/", new[] { 58 }));
            member.AddIDs = GetAdditionalIDs(EligRequest, 50);
            member.Gender = EligRequest.Field(59).StringValue;
            NormalizeName(member);
        }

        /// <summary>
        /// Gender is initialized here too, unlike in the null-request branch.
        /// </summary>
        public CoveredMemberSearchParams()
        {
            LastName = "";
            FirstName = "";
            MemberID = "";
            DOB = "";
            Gender = "";
        }

        /// <summary>
        /// Public counterpart of NormalizeName for arbitrary text. It returns the result instead of
        /// storing it, and passes null or whitespace input back unchanged.
        /// </summary>
        public string NormalizeText(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
            { return text; }

            // Trim
            text = text.Trim();
            string temp = text.ToUpper();
            temp = temp.Replace(".", "");
            string[] words = temp.Split(new char[] { ' ', ',', '/' });
            temp = "";
            bool firstWord = false;

            foreach (string word in words)
            {
                if (!firstWord || !"JR, SR, I, II, III, IV, V, RN, MD, MR, MS, DR, MRS, PHD, REV, ESQ".Contains(word))
                {
                    temp += word + " ";
                    if (!firstWord)
                    {
                        firstWord = true;
                    }
                }
            }

            // Remove special characters
            var charsToRemove = new List<char>() { '!', '"', '&', '\'', '(', ')', '*', '+', ',', '-', '.', '/', ':', ';', '?', '=' };
            var chars = temp.ToCharArray();

            for (int i = 0; i < chars.Length; i++)
            {
                if (charsToRemove.Contains(chars[i]))
                {
                    chars[i] = ' ';
                }
            }

            temp = new string(chars);
            return temp.Trim(' ');
        }

        /// <summary>
        /// Example for a dependent: "Subscriber FirstName: JOHN LastName: DOE, Dependent FirstName:
        /// JANE ID:  123". Blank values are omitted, and the DOB and ID labels are followed by two
        /// spaces.
        /// </summary>
        public string GeCoveredMemberSearchString()
        {
            string strSearchParam = "";
            // For a dependent without a Subscriber object the text starts directly with ",
            // Dependent".
            if (IsDependent)
            {
                if (Subscriber != null)
                {
                    strSearchParam = "Subscriber";
                    if (!string.IsNullOrWhiteSpace(Subscriber.FirstName))
                    {
                        strSearchParam += " FirstName: " + Subscriber.FirstName;

                    }

                    if (!string.IsNullOrWhiteSpace(Subscriber.LastName))
                    {
                        strSearchParam += " LastName: " + Subscriber.LastName;
                    }

                    if (!string.IsNullOrWhiteSpace(Subscriber.DOB))
                    {
                        strSearchParam += " DOB:  " + Subscriber.DOB;
                    }

                    if (!string.IsNullOrWhiteSpace(Subscriber.MemberID))
                    {
                        strSearchParam += " ID:  " + Subscriber.MemberID;
                    }
                }

                strSearchParam += ", Dependent";

                if (!string.IsNullOrWhiteSpace(FirstName))
                {
                    strSearchParam += " FirstName: " + FirstName;
                }

                if (!string.IsNullOrWhiteSpace(LastName))
                {
                    strSearchParam += " LastName: " + LastName;
                }

                if (!string.IsNullOrWhiteSpace(DOB))
                {
                    strSearchParam += " DOB:  " + DOB;

                }

                if (!string.IsNullOrWhiteSpace(MemberID))
                {
                    strSearchParam += " ID:  " + MemberID;
                }

            }
            else
            {
                // The non-dependent layout matches the subscriber part of the dependent layout.
                strSearchParam = "Subscriber";

                if (!string.IsNullOrWhiteSpace(FirstName))
                {
                    strSearchParam += " FirstName: " + FirstName;

                }

                if (!string.IsNullOrWhiteSpace(LastName))
                {
                    strSearchParam += " LastName: " + LastName;
                }

                if (!string.IsNullOrWhiteSpace(DOB))
                {
                    strSearchParam += " DOB:  " + DOB;

                }

                if (!string.IsNullOrWhiteSpace(MemberID))
                {
                    strSearchParam += " ID:  " + MemberID;
                }
            }

            return strSearchParam;
        }

    }

}
