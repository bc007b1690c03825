/*
 * Reads automatic-processing options from one registry value, "Autoprocess", parsed as a
 * DynamicArray, and turns its fields into flags. Each public method returns false when that value
 * is empty and leaves its outputs at their defaults. The 270 and 276 readers look only at index 1
 * and accept exactly "1". The general and 837 readers go through SetValuesInAutoprocessSettings,
 * which also accepts "true" in any letter case.
 */
using System;
using DynamicArrayNamespace;

namespace EDI_Exchange.Classes
{
    public static class EdiAutoprocess
    {
        public static bool AutoProcessSettings(out AutoprocessSettings settings)
        {
            settings = new AutoprocessSettings();

            var itemOptions = new DynamicArray(Registry.GetRegistryWrapper().RegistryValue("Autoprocess"));
            if (string.IsNullOrEmpty(itemOptions.StringValue))
                return false;

            // Only index 1 is read, whatever label its first field carries.
            SetValuesInAutoprocessSettings(itemOptions, 1, ref settings);
            return true;
        }

        public static bool AutoProcessSettings270(out bool needExport)
        {
            needExport = false;
            var itemOptions = new DynamicArray(Registry.GetRegistryWrapper().RegistryValue("Autoprocess"));
            if (string.IsNullOrEmpty(itemOptions.StringValue))
                return false;

            // Here only "1" counts as set, so a stored "true" reads as false.
            needExport = itemOptions.Value(1, 2).StringValue == "1";

            return true;
        }

        public static bool AutoProcessSettings276(out bool needExport, out bool needResponse)
        {
            needExport = false;
            needResponse = false;
            var itemOptions = new DynamicArray(Registry.GetRegistryWrapper().RegistryValue("Autoprocess"));
            if (string.IsNullOrEmpty(itemOptions.StringValue))
                return false;

            needExport = itemOptions.Value(1, 2).StringValue == "1";
            // Position (1, 8) is the same slot that SetValuesInAutoprocessSettings reads into
            // NeedAutoresponse.
            needResponse = itemOptions.Value(1, 8).StringValue == "1";

            return true;
        }

        /// <summary>
        /// Expects exactly four entries, indexes 1 to 4, each labelled in its first field with one
        /// of the four 837 variants, in any order. The first empty or unknown label returns false
        /// at once. Settings already filled from earlier entries stay in the out parameters even
        /// then. Exceptions are logged and also give false.
        /// </summary>
        public static bool AutoProcessSettings837(out AutoprocessSettings profSettings, out AutoprocessSettings instSettings, out AutoprocessSettings dentalSettings, out AutoprocessSettings reportingSettings)
        {
            profSettings = new AutoprocessSettings();
            instSettings = new AutoprocessSettings();
            dentalSettings = new AutoprocessSettings();
            reportingSettings = new AutoprocessSettings();

            try
            {
                var itemOptions = new DynamicArray(Registry.GetRegistryWrapper().RegistryValue("Autoprocess"));
                if (string.IsNullOrEmpty(itemOptions.StringValue))
                    return false;

                //Check if each EDI 837 has autoprocess info
                for (var X = 1; X <= 4; X++)
                {
                    if (string.IsNullOrEmpty(itemOptions.Value(X, 1).StringValue)) return false;

                    switch (itemOptions.Value(X, 1).StringValue)
                    {
                        case "837 P":
                            SetValuesInAutoprocessSettings(itemOptions, X, ref profSettings);
                            break;
                        case "837 I":
                            SetValuesInAutoprocessSettings(itemOptions, X, ref instSettings);
                            break;
                        case "837 D":
                            SetValuesInAutoprocessSettings(itemOptions, X, ref dentalSettings);
                            break;
                        case "837 R":
                            SetValuesInAutoprocessSettings(itemOptions, X, ref reportingSettings);
                            break;
                        default:
                            return false;
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                LogExchange.Instance.ErrorMessage(ex);
                return false;
            }
        }

        /// <summary>
        /// Only raises flags and replaces PrinterName, never clears them, so two entries with the
        /// same label combine their flags. Changes land in the caller's variable through ref.
        /// Fields 2 to 9 map in order to database export, print, printer, image, Excel, ASCII,
        /// autoresponse and service type codes. Example: fields 2 to 5 of "1", "0", "", "TRUE" set
        /// NeedToExportToDb and NeedToCreateImage, leave NeedToPrintForm false and keep the
        /// existing PrinterName.
        /// </summary>
        private static void SetValuesInAutoprocessSettings(DynamicArray itemOptions, int X, ref AutoprocessSettings settings)
        {
            var needExport = itemOptions.Value(X, 2).StringValue.ToLower();
            if ((needExport == "1") || (needExport == "true"))
                settings.NeedToExportToDb = true;

            var printForm = itemOptions.Value(X, 3).StringValue.ToLower();
            if ((printForm == "1") || (printForm == "true"))
                settings.NeedToPrintForm = true;

            if (!string.IsNullOrEmpty(itemOptions.Value(X, 4).StringValue))
                settings.PrinterName = itemOptions.Value(X, 4).StringValue;

            var createImage = itemOptions.Value(X, 5).StringValue.ToLower();
            if ((createImage == "1") || (createImage == "true"))
                settings.NeedToCreateImage = true;

            var exportToExcel = itemOptions.Value(X, 6).StringValue.ToLower();
            if ((exportToExcel == "1") || (exportToExcel == "true"))
                settings.NeedToExportToExcel = true;

            var exportToAscii = itemOptions.Value(X, 7).StringValue.ToLower();
            if ((exportToAscii == "1") || (exportToAscii == "true"))
                settings.NeedToExportToAscii = true;

            var autoresponse = itemOptions.Value(X, 8).StringValue.ToLower();
            if ((autoresponse == "1") || (autoresponse == "true"))
                settings.NeedAutoresponse = true;

            var needServiceTypeCodes = itemOptions.Value(X, 9).StringValue.ToLower();
            if ((needServiceTypeCodes == "1") || (needServiceTypeCodes == "true"))
                settings.NeedIncludeServiceTypeCodesNotOnEQ = true;
        }
    }
}
