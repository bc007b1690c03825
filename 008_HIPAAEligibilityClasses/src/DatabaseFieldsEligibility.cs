/*
 * Builds per-instance maps from field names to database column names, one for each request,
 * response and membership table. Each map is read from a registry list of fields. A property stays
 * null until its loader runs, so the matching Load method must be called before the property is
 * read. Several loaders then add a fixed entry for a key column that maps to itself.
 */
using DynamicArrayNamespace;
using HIPAAUtilities;
using System;
using System.Collections.Generic;

namespace HIPAAEligibility.Classes
{
    public class DatabaseFieldsEligibility
    {
        public Dictionary<string, string> DictEligHeaderFields { get; private set; }
        public Dictionary<string, string> DictEligDetailFields { get; private set; }
        public Dictionary<string, string> DictResponseHeaderFields { get; private set; }
        public Dictionary<string, string> DictEligResponseMembersFields { get; private set; }
        public Dictionary<string, string> DictEligResponseBenefitsFields { get; private set; }
        public Dictionary<string, string> DictValidationFields { get; private set; }
        public Dictionary<string, string> DictCoveredMembersFields { get; private set; }
        public Dictionary<string, string> DictCoveredBenefitsFields { get; private set; }
        public Dictionary<string, string> DictCoveredPlansFields { get; private set; }

        public void LoadRequestCollections()
        {
            LoadRequestHeaderDictionary();
            LoadRequestDetailsDictionary();
        }
        /// <summary>
        /// After this call every dictionary property has been assigned.
        /// </summary>
        public void LoadAllCollections()
        {
            LoadRequestCollections();
            LoadResponseCollections();
            LoadMembershipCollections();
        }
        public void LoadResponseCollections()
        {
            LoadResponseHeaderDictionary();
            LoadEligResponseMembersDictionary();
            LoadResponseBenefitsDictionary();
            LoadRequestValidationDictionary();
        }
        private void LoadRequestHeaderDictionary()
        {
            DictEligHeaderFields = LoadDictionary("EligRequestHeaderFields");
            // Add throws if the registry list already produced this key. LoadDictionary catches
            // only its own exceptions, so such an error reaches the caller.
            DictEligHeaderFields.Add("EligRequestID", "EligRequestID");
        }
        private void LoadRequestDetailsDictionary()
        {
            DictEligDetailFields = LoadDictionary("EligRequestDetailFields");
            DictEligDetailFields.Add("EligibilityId", "EligibilityId");
        }
        public void LoadMembershipCollections()
        {
            DictCoveredMembersFields = LoadDictionary("CoveredMembersFields");
            LoadCoveredBenefitsCollection();
            LoadCoveredPlansCollection();
        }
        public void LoadCoveredBenefitsCollection()
        {
            DictCoveredBenefitsFields = LoadDictionary("CoveredBenefitsFields");
            DictCoveredBenefitsFields.Add("MemberID", "MemberID");
        }
        public void LoadCoveredPlansCollection()
        {
            DictCoveredPlansFields = LoadDictionary("CoveredPlansFields");
        }
        private void LoadResponseHeaderDictionary()
        {
            DictResponseHeaderFields = LoadDictionary("EligResponseHeaderFields");
        }
        private void LoadEligResponseMembersDictionary()
        {
            DictEligResponseMembersFields = LoadDictionary("EligResponseMembersFields");
            DictEligResponseMembersFields.Add("EligibilityID", "EligibilityID");
        }
        private void LoadResponseBenefitsDictionary()
        {
            DictEligResponseBenefitsFields = LoadDictionary("EligResponseBenefitsFields");
            DictEligResponseBenefitsFields.Add("MemberID", "MemberID");
        }
        private void LoadRequestValidationDictionary()
        {
            DictValidationFields = LoadDictionary("EligRequestValidationFields");
            DictValidationFields.Add("EligibilityID", "EligibilityID");
        }
        /// <summary>
        /// Each registry row i holds a backslash-separated entry in value 1 and an optional custom
        /// column in value 2. Value 1 is split at the first backslash only, so "Header\MemberID"
        /// gives the key "MemberID". Rows that yield fewer than two parts are skipped, and a
        /// repeated key keeps its first mapping. The column is value 2, or the key when value 2 is
        /// empty, passed through Unidata.Field with a space delimiter and position 1. Errors are
        /// logged, and the entries gathered so far are returned.
        /// </summary>
        private Dictionary<string, string> LoadDictionary(string registryNameForFields)
        {
            Dictionary<string, string> retVal = new Dictionary<string, string>();
            try
            {
                DynamicArray arr = RegistryEligibility.GetRegistryWrapper().GetFieldInArray(registryNameForFields);
                // A missing or empty registry list yields an empty map, not null.
                if (arr == null || arr.Count() == 0) return retVal;

                for (int i = 1; i <= arr.Count(); i++)
                {
                    string[] dictInfo = arr.Value(i, 1).StringValue.Split(new char[] { '\\' }, 2, StringSplitOptions.RemoveEmptyEntries);
                    if (dictInfo.Length > 1 && !retVal.ContainsKey(dictInfo[1]))
                    {
                        if (arr.Value(i, 2).StringValue != "")// check for custom field name
                            retVal.Add(dictInfo[1], Unidata.Field(arr.Value(i, 2).StringValue, " ", 1));
                        else retVal.Add(dictInfo[1], Unidata.Field(dictInfo[1], " ", 1));
                    }
                }
            }
            catch (Exception ex)
            {
                LogEligibility.Instance.ErrorMessage(LogUtil.MessageFromException(ex));
            }
            return retVal;
        }
    }
}
