/*
 * Loads code sets from one Codesets.xml file into a DataSet shared by all instances and hands out
 * each table as a code-to-description dictionary. The protected constructor locates and reads the
 * file; LoadDictionary copies a named table, and LoadDictionaryWithMenuItem also queues a menu
 * item for it. SetMenuItems has to run after those loads: it groups the queued items
 * alphabetically under a parent menu and ends the queuing. Clicking an item opens the code set
 * editor and, if it reports a change, rereads the file and refills the same dictionary object in
 * place.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using HIPAABase.Messages;

namespace HIPAAUtilities
{
    public class DictionariesUtil
    {
        /// <summary>
        /// Shared by every instance and by the static LoadDictionary; while it is null, lookups
        /// return empty dictionaries.
        /// </summary>
        public static DataSet ds;

        /// <summary>
        /// Starts as a folder under the common application data path; after a successful load the
        /// constructor replaces it with the full path of the file actually read, which
        /// MenuItemIsClicked rereads.
        /// </summary>
        public static string filePath = string.Concat(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"\HIPAASuite\", Application.ProductName, @"\Configuration\");
        public static string fileName = "Codesets.xml";

        protected readonly string HelpPath;
        /// <summary>
        /// Static, so the log of the most recently constructed instance is the one LoadDictionary
        /// writes to.
        /// </summary>
        protected static LogUtil _log;
        /// <summary>
        /// True only once the XML file has been found and read without an exception.
        /// </summary>
        protected bool foundFile;
        protected List<ToolStripMenuItem> _menuItemsNames;
        private bool _needToUpdateDict;

        /// <summary>
        /// With loadCodeSet false only the log and help path are stored and the shared DataSet is
        /// left as it was. Otherwise three locations are tried in order and the first existing file
        /// is used.
        /// </summary>
        protected DictionariesUtil(LogUtil log, string helpPath, bool loadCodeSet = true)
        {
            _log = log;
            HelpPath = helpPath;
            foundFile = false;
            if (!loadCodeSet) return;

            // Load HIPAASuite/ProductName/Configuration folder
            var fileNameAndPath = filePath + fileName;
            if (!File.Exists(fileNameAndPath))
            {
                // Load ProductName/Configuration folder
                fileNameAndPath = @"C:\ProgramData\HIPAAsuite\" + Application.ProductName + @"\Configuration\" + fileName;
                if (!File.Exists(fileNameAndPath))
                {
                    // Load HIPAASuite folder
                    fileNameAndPath = Application.StartupPath + @"\Configuration\" + fileName;
                    if (!File.Exists(fileNameAndPath))
                    {
                        // The message lists the last path tried plus filePath, which at this point
                        // still holds the first folder searched.
                        string mes = "Can't load dictionaries. " + fileName + " is not found, searched at:" + Environment.NewLine + fileNameAndPath + Environment.NewLine + filePath;
                        if (_log != null) _log.ErrorMessage(mes, "Dictionaries Util");
                        else HIPAAMessageBox.ShowWarning(mes, "Dictionaries Util");
                        return;
                    }
                }
            }

            try
            {
                // A fresh DataSet replaces any earlier one before reading, so after a failed read
                // ds refers to the new set, not the previous one.
                ds = new DataSet();
                ds.ReadXml(fileNameAndPath);
            }
            catch (Exception ex)
            {
                string mes = "Can't load dictionaries. Can't read " + fileName + ". " + Environment.NewLine + ex.Message;
                if (_log != null) _log.ErrorMessage(mes);
                else HIPAAMessageBox.ShowWarning(mes, "");
                return;
            }
            foundFile = true;
            filePath = fileNameAndPath;
        }

        /// <summary>
        /// Copies column 0 as the code and column 1 as the description. No DataSet gives an empty
        /// dictionary silently; a missing table is reported and also gives an empty one.
        /// </summary>
        protected static Dictionary<string, string> LoadDictionary(string strCodeSetName)
        {
            var dictCodeSet = new Dictionary<string, string>();
            var code = "";
            try
            {
                if (ds == null) return dictCodeSet;

                if (!ds.Tables.Contains(strCodeSetName))
                {
                    var mes = "Dictionary " + strCodeSetName + " not found!";
                    if (_log != null) _log.ErrorMessage(mes);
                    else HIPAAMessageBox.ShowWarning(mes, "");
                    return dictCodeSet;
                }

                for (var i = 0; i < ds.Tables[strCodeSetName].Rows.Count; i++)
                {
                    // code lives outside the loop so the error text can name the row being added;
                    // a duplicate code makes Add throw, and the rows read before it are still
                    // returned.
                    code = ds.Tables[strCodeSetName].Rows[i][0].ToString();
                    dictCodeSet.Add(code, ds.Tables[strCodeSetName].Rows[i][1].ToString());
                }
            }
            catch (Exception ex)
            {
                if (_log != null)
                    _log.ErrorMessage(ex);
                else
                    HIPAAMessageBox.ShowError("Error while load dictionary " + strCodeSetName + Environment.NewLine + 
                      (string.IsNullOrEmpty(code) ? "" : "Code:" + code +  Environment.NewLine) + ex.Message, ex.GetType().ToString());
            }

            return dictCodeSet;
        }

        /// <summary>
        /// The menu text defaults to the code set name.
        /// </summary>
        protected Dictionary<string, string> LoadDictionaryWithMenuItem(string codeSetName)
        {
            return LoadDictionaryWithMenuItem(codeSetName, codeSetName);
        }
        /// <summary>
        /// The click handler captures this dict instance, so a later reload clears and refills the
        /// very object the caller holds. Items are queued only while _menuItemsNames holds a list.
        /// </summary>
        protected Dictionary<string, string> LoadDictionaryWithMenuItem(string codeSetName, string menuName)
        {
            var dict = LoadDictionary(codeSetName);
            if (_menuItemsNames != null)
                _menuItemsNames.Add(new ToolStripMenuItem(menuName, null, (sender, args) => MenuItemIsClicked(dict, codeSetName, menuName)));
            return dict;
        }

        /// <summary>
        /// A null parent drops the queue. Items are sorted by ordinal text and split on their first
        /// character: below "F" goes to A to E, below "Q" to F to P, the rest to Q to Z. For
        /// example "Gender" lands in F to P, digits land in A to E, and lowercase initials sort
        /// after "Z" into Q to Z.
        /// </summary>
        protected void SetMenuItems(ToolStripMenuItem parentItem)
        {
            try
            {
                if (parentItem == null)
                {
                    _menuItemsNames = null;
                    return;
                }
                if (_menuItemsNames == null) return;

                var itemAtoE = new ToolStripMenuItem("A to E");
                var itemFtoP = new ToolStripMenuItem("F to P");
                var itemQtoZ = new ToolStripMenuItem("Q to Z");

                #region сортировка пунктов меню
                _menuItemsNames.Sort((x, y) => string.Compare(x.Text, y.Text, StringComparison.Ordinal));
                foreach (var item in _menuItemsNames)
                {
                    // An item with empty text makes Substring throw, and the catch is reached
                    // before any group is attached.
                    if (string.Compare(item.Text.Substring(0, 1), "F", StringComparison.Ordinal) < 0)
                        itemAtoE.DropDownItems.Add(item);
                    else if (string.Compare(item.Text.Substring(0, 1), "Q", StringComparison.Ordinal) < 0)
                        itemFtoP.DropDownItems.Add(item);
                    else
                        itemQtoZ.DropDownItems.Add(item);
                }
                #endregion

                // Emptying the queue means later LoadDictionaryWithMenuItem calls no longer create
                // menu items.
                _menuItemsNames = null;
                parentItem.DropDownItems.AddRange(new ToolStripItem[] { itemAtoE, itemFtoP, itemQtoZ });
            }
            catch (Exception ex)
            {
                _log.ErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// The editor is modal; its CodesetIsUpdated event only sets a flag, and the reload runs
        /// after the dialog closes.
        /// </summary>
        protected void MenuItemIsClicked(Dictionary<string, string> dict, string codeSetName, string menuName)
        {
            try
            {
                // When user adds new code into dictionary
                var frmCodeSets = new FrmCodeSet(codeSetName, menuName, HelpPath);
                frmCodeSets.CodesetIsUpdated += FrmCodeSet_CodesetIsUpdated;
                frmCodeSets.ShowDialog();

                // Reload dictionary
                if (_needToUpdateDict)
                {
                    try
                    {
                        ds = new DataSet();
                        // Rereads filePath, which holds the found file's full path only if the
                        // constructor loaded it.
                        ds.ReadXml(filePath);

                        // Refilled in place rather than replaced, so every holder of this
                        // reference sees the new codes.
                        dict.Clear();
                        foreach (var kvp in LoadDictionary(codeSetName))
                            dict.Add(kvp.Key, kvp.Value);
                        _needToUpdateDict = false;
                        // The shared DataSet is disposed and nulled afterwards, so later
                        // LoadDictionary calls return empty dictionaries until ds is set again.
                        ds.Dispose();
                        ds = null;
                    }
                    catch (Exception ex)
                    {
                        string mes = "Can't load dictionaries. Can't read Codesets.xml. " + Environment.NewLine + ex.Message;
                        if (_log != null) _log.ErrorMessage(mes);
                        else HIPAAMessageBox.ShowError(mes, "");
                        ds = null;
                    }
                }
            }
            catch (Exception ex)
            {
                _log.ErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// Raised by the editor form when the code set changed; the flag is read once ShowDialog
        /// returns.
        /// </summary>
        private void FrmCodeSet_CodesetIsUpdated(object sender, EventArgs e)
        {
            _needToUpdateDict = true;
        }

        /// <summary>
        /// The printed forms look codes up through the dictionaries class.
        /// </summary>
        public static string RefLookUpInDict(Dictionary<string, string> dict, string key)
        {
            // Goes through the extension method, so a missing key or null dict returns the key
            // itself.
            return dict.RefLookUpInDict(key);
        }

        public static string[] GetStatesCodesList()
        {
            // Keeps the first two characters of each entry, the code before " - ", e.g. "AL".
            return GetStatesList().AsEnumerable().Select(s => s.Substring(0, 2)).ToArray();
        }

        public static string[] GetStatesList()
        {
            return new[] {
                "AL - Alabama",
                "AK - Alaska",
                "AS - American Samoa",
                "AZ - Arizona",
                "AR - Arkansas",
                "AA - Armed Forces (Americas except Canada)",
                "AE - Armed Forces (Europe, Canada, Middle East, Africa)",
                "AP - Armed Forces (Pacific)",
                "CA - California",
                "CZ - Canal Zone",
                "CO - Colorado",
                "CM - Commonwealth of the Northern Mariana Islands",
                "CT - Connecticut",
                "DE - Delaware",
                "DC - District of Columbia",
                "FM - Federated States of Micronesia",
                "FL - Florida",
                "GA - Georgia",
                "GU - Guam",
                "HI - Hawaii",
                "ID - Idaho",
                "IL - Illinois",
                "IN - Indiana",
                "IA - Iowa",
                "KS - Kansas",
                "KY - Kentucky",
                "LA - Louisiana",
                "ME - Maine",
                "MH - Marshall Islands",
                "MD - Maryland",
                "MA - Massachusetts",
                "MI - Michigan",
                "MN - Minnesota",
                "MS - Mississippi",
                "MO - Missouri",
                "MT - Montana",
                "NE - Nebraska",
                "NV - Nevada",
                "NH - New Hampshire",
                "NJ - New Jersey",
                "NM - New Mexico",
                "NY - New York",
                "NC - North Carolina",
                "ND - North Dakota",
                "MP - Northern Mariana Islands",
                "OH - Ohio",
                "OK - Oklahoma",
                "OR - Oregon",
                "PW - Palau",
                "PA - Pennsylvania",
                "PI - Philippine Islands",
                "PR - Puerto Rico",
                "RI - Rhode Island",
                "SC - South Carolina",
                "SD - South Dakota",
                "TN - Tennessee",
                "TX - Texas",
                "TT - Trust Territory of the Pacific Islands",
                "UT - Utah",
                "VT - Vermont",
                "VI - Virgin Islands",
                "VA - Virginia",
                "WA - Washington",
                "WV - West Virginia",
                "WI - Wisconsin",
                "WY - Wyoming"
            };
        }

         /// <summary>
         /// Uppercases the input and returns, trimmed, what StringFunc.Range takes from the first
         /// entry starting with it. Matching is by prefix, so "n" hits "NE - Nebraska", the first N
         /// entry. Null, empty or unmatched input gives an empty string.
         /// </summary>
         public static string GetState(string stateCode)
        {
            if (string.IsNullOrEmpty(stateCode)) return "";
            stateCode = stateCode.ToUpper();
            foreach (var itemState in GetStatesList())
            {
                if (itemState.StartsWith(stateCode)) 
                    return StringFunc.Range(itemState, 2, "-").Trim();
            }
            return "";
        }

        /// <summary>
        /// Only exactly "Y" and "N" are mapped; any other value, including lowercase "y", comes
        /// back unchanged.
        /// </summary>
        public static string GetYesNoDesc(string code)
        {
            switch (code)
            {
                case "Y":
                    return "Yes";
                case "N":
                    return "No";
                default:
                    return code;
            }
        }
    }
}
