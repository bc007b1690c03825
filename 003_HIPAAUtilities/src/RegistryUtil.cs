/*
 * Registers known setting names under their section paths, converts stored values between strings,
 * string arrays and Json.NET arrays, and exposes them to the rest of the program. One shared
 * instance is kept in static fields; assigning it through _childInstance also publishes it to
 * RegistryBase.Instance, and GetRegistryWrapper returns it. Every constructor registers the common
 * keys, while the image and database key sets are registered only when a subclass calls those
 * helpers. The IRegistryCollection members are explicit implementations that forward to the base
 * class.
 */
using DynamicArrayNamespace;
using HIPAABase;
using HIPAABase.License;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;

namespace HIPAAUtilities
{
    public class RegistryUtil : RegistryBase
   	    ,IRegistryCollection
        ,ILicenseSettingsProvider
    {
   	    /// <summary>
   	    /// Backing field for _childInstance; set it through that property so RegistryBase.Instance
   	    /// stays the same object.
   	    /// </summary>
   	    protected static RegistryUtil _singltonInstance;
        /// <summary>
        /// Returned by GetAltRegistryWrapper whatever hub name is passed in.
        /// </summary>
        protected static RegistryUtil _altChildInstance;

        protected static RegistryUtil _childInstance
        {
            get { return _singltonInstance; }
            set {
                _singltonInstance = value;
                RegistryBase.Instance = value;
            }
        }

        protected RegistryUtil()
   	    {
            CommonKeys();
        }

   	    protected RegistryUtil(string appName) : base(appName) 
        {
            CommonKeys();
        }

        public static RegistryUtil GetRegistryWrapper()
        {
            return _childInstance;
        }

        public static RegistryUtil GetAltRegistryWrapper(string altProgramHub)
        {
            return _altChildInstance;
        }

        /// <summary>
        /// Registers the image output keys in the "Image Options" section; DetermineColor in
        /// PrintForms reads "Image" for the image output colour.
        /// </summary>
        protected void ImageFileKeys()
        {
            AddItem("ImageFiles", "Image Options");
            AddItem("MultiImageFile", "Image Options");
            AddItem("ImageFolder", "Image Options");
            AddItem("ImageFormat", "Image Options");
            AddItem("Image", "Image Options");
        }

        protected void CommonDatabaseKeys()
        {
            AddItem("DSN", "Database Server");
            AddItem("Database", "Database Server");
            AddItem("Username", "Database Server");
            AddItem("PasswordEncrypted", "Database Server");
            AddItem("Password", "Database Server");
            AddItem("Type", "Database Server");
            AddItem("Tested", "Database Server");
            AddItem("Port", "Database Server");
            AddItem("DirectConnection", "Database Server");
        }

        /// <summary>
        /// Called by both constructors, so these names exist on every instance before anything is
        /// read or written.
        /// </summary>
        private void CommonKeys()
        {
            AddItem("UsePdfCompression", "Image Options");
            AddItem("TiffColorDepth", "Image Options");
            AddItem("TiffHorizontalResolution", "Image Options");
            AddItem("TiffVerticalResolution", "Image Options");
            AddItem("TiffCompression", "Image Options");
            AddItem("TiffPhotometric", "Image Options");
            AddItem("NeverCheckForUpdate", "Update");
            AddItem("MessageBeforeDeidentify", "Setup");
            AddItem("Name", "Setup");
            AddItem("Address1", "Setup");
            AddItem("Address2", "Setup");
            AddItem("City", "Setup");
            AddItem("State", "Setup");
            AddItem("Zip", "Setup");
            AddItem("Zip_4", "Setup");
            AddItem("EDINO", "Setup");
            AddItem("EIN", "Setup");
            AddItem("Contact", "Setup");
            AddItem("Tel", "Setup");
            AddItem("Ext", "Setup");
            AddItem("Fax", "Setup");
            AddItem("Email", "Setup");
            AddItem("SenderID", "Setup");
            AddItem("SenderIDQualifier", "Setup");
            AddItem("FileID", "Setup");
            AddItem("ACK", "Setup");
            AddItem("TP", "Setup");
            AddItem("EntityType", "Setup");
            AddItem("PayorID", "Setup");
            AddItem("PlanID", "Setup");
            AddItem("EDIVersion", "Setup");
            AddItem("SourceEntityID", "Setup");
            AddItem("SourceName", "Setup");
            AddItem("SourceIDQual", "Setup");
            AddItem("SourceID", "Setup");
            AddItem("InsuranceType", "Setup");
            AddItem("DefaultCompanyID", "Setup");
            AddItem("ElementSeparator", "Create Settings");
            AddItem("SubelementSeparator", "Create Settings");
            AddItem("RepetitionSeparator", "Create Settings");
            AddItem("SegmentTerminator", "Create Settings");
            AddItem("CurrentStats", "Stats");
            AddItem("Update", "Setup");
        }

        /// <summary>
        /// Returns null when the key has no value; a value loaded as a Json.NET array is turned
        /// into a string array, and any other value must already be a string array or the cast
        /// throws.
        /// </summary>
        public string[] GetImageFields()
        {
            if (base["ImageIndex"] == null)
                return null;

            if (base["ImageIndex"] is JArray jlModel)
                return jlModel.ToObject<string[]>();

            return (string[])base["ImageIndex"];
        }

        /// <summary>
        /// Fields are numbered from 1, so a stored ["A", "B"] gives field 1 = "A" and field 2 =
        /// "B", and a single string becomes field 1. An unregistered key or a null value gives an
        /// empty array rather than null.
        /// </summary>
        public DynamicArray GetFieldInArray(string regKey)
        {
            var ar = new DynamicArray();
            if(!Exists(regKey))
            {
                return ar;
            }
            var regValue = base[regKey];
            if (regValue != null)
            {
                string[] strValues;

                if (regValue is JArray jlModel)
                    strValues = jlModel.ToObject<string[]>();
                else if (regValue is string strValue)
                    strValues = new[] { strValue };
                else
                    strValues = (string[])regValue;
                
                for (int i = 0; i < strValues.Length; i++)
                    ar.Field(i + 1).StringValue = strValues[i];
            }
            return ar;
        }

        /// <summary>
        /// Nothing is written for an unregistered key. Empty fields are stored as a single space,
        /// so ["A", "", "C"] is saved as ["A", " ", "C"].
        /// </summary>
        public void SetFieldInArray(string regKey, DynamicArray ar)
        {
            if(!Exists(regKey))
            {
                return;
            }
            string[] strValues = new string[ar.Count()];
            for (int i = 1; i <= ar.Count(); i++)
            {
                strValues[i - 1] = ar.Field(i);
                if(string.IsNullOrEmpty(strValues[i- 1]))
                    strValues[i - 1] = " ";
            }
            base[regKey] = strValues;
        }

   	    /// <summary>
   	    /// Stores the raw string; GetFieldInArray reads it back as a one-field array.
   	    /// </summary>
   	    public void SetFieldInArray(string regKey, string str) 
        {
            if(!Exists(regKey))
            {
                return;
            }
            base[regKey] = str;
        }

        /// <summary>
        /// A value counts as empty when it is null or when its ToString text is empty.
        /// </summary>
        public bool IsNullOrEmpty(string regKey)
        {
   		    if (base[regKey] == null) 
                return true;

   		    if (string.IsNullOrEmpty(base[regKey].ToString())) 
                return true;

            return false;
        }

        public string RegistryValue(string regKey)
        {
            return StringValue(regKey);
        }

        /// <summary>
        /// Returns true when the value is missing, empty, not a boolean text such as "yes", or when
        /// reading it throws. bool.TryParse accepts "True" or "false" in any case.
        /// </summary>
        public bool BooleanValueWithDefaultTrue(string regKey)
        {
            try
            {
                string value = RegistryValue(regKey);
                if (string.IsNullOrEmpty(value))
                {
                    return true;
                }

                else
                {
                    bool returnValue;
                    if (!bool.TryParse(value, out returnValue))
                        return true;
                    else
                        return returnValue;
                }
            }
            catch
            {
                return true;
            }
        }

        /// <summary>
        /// Mirrors BooleanValueWithDefaultTrue with false as the fallback, so only a text that
        /// parses as true gives true.
        /// </summary>
        public bool BooleanValueWithDefaultFalse(string regKey)
        {
            try
            {
                string value = RegistryValue(regKey);
                if (string.IsNullOrEmpty(value))
                {
                    return false;
                }

                else
                {
                    bool returnValue;
                    if (!bool.TryParse(value, out returnValue))
                        return false;
                    else
                        return returnValue;
                }
            }
            catch
            {
                return false;
            }
        }


        #region IRegistryCollection

        /// <summary>
        /// Explicit implementations are reachable only through an IRegistryCollection reference,
        /// and each forwards to the RegistryBase member of the same name.
        /// </summary>
        bool IRegistryCollection.Exists(string regKey)
        {
            return Exists(regKey);
        }

        void IRegistryCollection.AddItem(string name, string registryPath, object valueIn = null)
        {
            AddItem(name, registryPath, valueIn);
        }

        void IRegistryCollection.AddItems(Dictionary<string, string> items)
        {
            AddItems(items);
        }

        void IRegistryCollection.UpdateItems()
        {
            UpdateItems();
        }

        #endregion
    }
}
