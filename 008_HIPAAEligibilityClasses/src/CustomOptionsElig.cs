/*
 * Supplies the eligibility set of custom options to the CustomOptions base, which is given the
 * eligibility registry wrapper and "ImageID". Three options read fixed field/value positions of a
 * DynamicArray record, and the fourth computes its value through GetServiceDate.
 */
using DynamicArrayNamespace;
using HIPAAUtilities.Print;
using System.Collections.Generic;

namespace HIPAAEligibility.Classes
{
    public class CustomOptionsElig : CustomOptions
    {
        public CustomOptionsElig() : base(HIPAAEligibility.Classes.RegistryEligibility.GetRegistryWrapper(), "ImageID") { }
        protected override List<CustomOption> SetOptions()
        {
            var newOptions = new List<CustomOption>();
            newOptions.Add(new CustomOption("Subscriber ID - NM1_09", new[] { 43, 6 }));
            newOptions.Add(new CustomOption("Subscriber Last Name - NM1_03", new[] { 43, 1 }));
            newOptions.Add(new CustomOption("Dependent Last Name - NM1_03", new[] { 75, 1 }));
            newOptions.Add(new CustomOption("Service Date - DTP*472", GetServiceDate));

            return newOptions;
        }
        public string GetServiceDate(DynamicArray arr)
        {
            int empty;
            // Field 94 is searched before field 62. When Locate finds "472", its out position
            // selects the value to read from the paired field, 96 or 64. If neither field matches,
            // the result is an empty string.
            if (arr.Field(94).Locate("472", out empty, "AL"))
                return arr.Value(96, empty).StringValue;

            if (arr.Field(62).Locate("472", out empty, "AL"))
                return arr.Value(64, empty).StringValue;

            return "";
        }
    }
}
