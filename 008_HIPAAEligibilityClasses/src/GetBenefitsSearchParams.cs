using DynamicArrayNamespace;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace HIPAAEligibility.Classes
{
    /// <summary>
    /// Reads an eligibility request into search criteria. Dates fall back to today's date when the
    /// date qualifier or format is not understood.
    /// </summary>
    public class GetBenefitsSearchParams
    {
        /// <summary>
        /// Searched Member Id
        /// </summary>
        public string MemberId { get; set; }

        /// <summary>
        /// list of benefit to include (if empty then include all)
        /// </summary>
        public HashSet<string> RequestedBenefits { get; set; }

        /// <summary>
        /// start date
        /// </summary>
        public DateTime ServiceDateFrom { get; set; }

        /// <summary>
        /// end date
        /// </summary>
        public DateTime? ServiceDateTo { get; set; }

        public GetBenefitsSearchParams(DynamicArray request)
        {
            InitilizeParams(request);
        }

        public void InitilizeParams(DynamicArray request)
        {
            MemberId = request.ItemID;
            RequestedBenefits = new HashSet<string>();

            // Field 65 holds the requested benefits as values and subvalues, both counted from 1.
            // Duplicates collapse in the set, and an empty field leaves the set empty.
            for(int ix=1; ix <= request.Field(65).count; ++ix)
            {
                for (int j = 1; j <= request.Value(65, ix).count; ++j)
                {
                    RequestedBenefits.Add(request.SubValue(65, ix, j).StringValue);
                }
            }

            string dtpQualifier = request.Value(201, 1);
            string dtpFormatQualifier = request.Value(202, 1);
            string dtpDates = request.Value(203, 1);

            // Only qualifier "291" is parsed; any other qualifier uses the fallback at the end.
            if (dtpQualifier == "291")
            {
                DateTime startDate;
                // D8 is a single yyyyMMdd date, so ServiceDateTo stays null.
                if(dtpFormatQualifier == "D8" &&
                    DateTime.TryParseExact(dtpDates, "yyyyMMdd", CultureInfo.InvariantCulture,  DateTimeStyles.None , out startDate) && 
                    startDate != DateTime.MinValue)
                {
                    this.ServiceDateFrom = startDate.Date;
                    return;
                }


                DateTime startDateD8RD8, endDateD8RD8;
                // RD8 is "start-end", for example "20240101-20240131", which sets From to
                // 2024-01-01 and To to 2024-01-31. The order of the two dates is not checked.
                if (dtpFormatQualifier == "RD8" &&
                    dtpDates.Split('-').Length > 1 &&
                    DateTime.TryParseExact(dtpDates.Split('-')[0], "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out startDateD8RD8) &&
                    startDateD8RD8 != DateTime.MinValue && 
                    DateTime.TryParseExact(dtpDates.Split('-')[1], "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out endDateD8RD8) &&
                    endDateD8RD8 != DateTime.MinValue)
                {
                    this.ServiceDateFrom = startDateD8RD8.Date;
                    this.ServiceDateTo = endDateD8RD8.Date;
                    return;
                }
                //note this is a fallback. No protentions are made that we need to return any results with it. we just need to return main body and appropriate agency response
                this.ServiceDateFrom = DateTime.Now.Date;
                
                return;

            }

            //note this is a fallback. No protentions are made that we need to return any results with it. we just need to return main body and appropriate agency response
            this.ServiceDateFrom = DateTime.Now.Date;
            return;
        }
    }
}
