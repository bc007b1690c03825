/*
 * Loads the acknowledgment code sets from AckCodeSets.xml into static lookups and builds menu
 * items that show four of them. The constructor looks for the file under common application data
 * first, then beside the executable. It reads the file into the inherited DataSet, fills each
 * dictionary through LoadDictionary and then releases the DataSet. Because the dictionaries are
 * static, a construction that reads the file replaces them for all users. ReloadDictionary refills
 * an existing dictionary in place from a DataSet passed in by the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Ediware;

using HIPAABase.Messages;

using HIPAAUtilities;

namespace HIPAA999Master.Classes
{
    class Dictionaries999 : DictionariesUtil
    {
        #region fields
        #region class fields
        /// <summary>
        /// Status is loaded like the others but gets no menu item.
        /// </summary>
        public static Dictionary<string, string> Status;
        public static Dictionary<string, string> SyntaxErrorsElement;
        public static Dictionary<string, string> SyntaxErrorsFuncGroup;
        public static Dictionary<string, string> SyntaxErrorsSegment;
        public static Dictionary<string, string> SyntaxErrorsTS;
        #endregion 
        #endregion
        #region constructor and inits
        public Dictionaries999(ToolStripMenuItem parentItem)
            : base(Log999.GetLog(), "Code_Sets.htm", false)
        {
            foundFile = false;
            filePath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\HIPAASuite\\" + Application.ProductName +
                       "\\Configuration\\AckCodeSets.xml";
            if (!File.Exists(filePath))
                filePath = Application.StartupPath + "\\Configuration\\AckCodeSets.xml";

            // When neither file exists, the static dictionaries keep whatever they held before,
            // and no menu items are made.
            if (!File.Exists(filePath))
            {
                HIPAAMessageBox.ShowWarning("Can't load dictionaries. AckCodeSets.xml is not found", "");
                return;
            }
            // get dictionaries data
            try
            {
                ds = new DataSet();
                ds.ReadXml(filePath);
            }
            catch (Exception ex)
            {
                HIPAAMessageBox.ShowWarning("Can't load dictionaries. Can't read AckCodeSets.xml. " + Environment.NewLine + ex.Message, "");
                return;
            }
            //prepare menu
            _menuItemsNames = new List<ToolStripMenuItem>();

            Status = LoadDictionary("Status");

            SyntaxErrorsFuncGroup = LoadDictionary("SyntaxErrorsFuncGroup");
            // Each delegate reads the static field when clicked, so it shows whatever dictionary
            // that field holds at that moment.
            ToolStripMenuItem newItem = new ToolStripMenuItem("Syntax Errors: Functional Group", null,
                        delegate(object sender, EventArgs args)
                        {
                            MenuItemIsClicked(SyntaxErrorsFuncGroup, "SyntaxErrorsFuncGroup", "Syntax Errors: Functional Group");
                        }
                );
            _menuItemsNames.Add(newItem);

            SyntaxErrorsTS = LoadDictionary("SyntaxErrorsTS");
            newItem = new ToolStripMenuItem("Syntax Errors: Transaction", null,
                         delegate(object sender, EventArgs args)
                         {
                             MenuItemIsClicked(SyntaxErrorsTS, "SyntaxErrorsTS", "Syntax Errors: Transaction");
                         }
                 );
            _menuItemsNames.Add(newItem);

            SyntaxErrorsSegment = LoadDictionary("SyntaxErrorsSegment");
            newItem = new ToolStripMenuItem("Syntax Errors: Segment", null,
                         delegate(object sender, EventArgs args)
                         {
                             MenuItemIsClicked(SyntaxErrorsSegment, "SyntaxErrorsSegment", "Syntax Errors: Segment");
                         }
                 );
            _menuItemsNames.Add(newItem);

            SyntaxErrorsElement = LoadDictionary("SyntaxErrorsElement");
            newItem = new ToolStripMenuItem("Syntax Errors: Element", null,
                        delegate(object sender, EventArgs args)
                        {
                            MenuItemIsClicked(SyntaxErrorsElement, "SyntaxErrorsElement", "Syntax Errors: Element");
                        }
                );
            _menuItemsNames.Add(newItem);

            // A null parent, as when the constructor runs without a main form, leaves the items
            // only in _menuItemsNames.
            if (parentItem != null)
            {
                foreach (var item in _menuItemsNames)
                {
                    parentItem.DropDownItems.Add(item);
                }
            }

            // The DataSet is dropped once all dictionaries are filled, so a later reload has to be
            // given its own DataSet.
            if (ds != null)
            {
                ds.Dispose();
                ds = null;
            }
        }
        #endregion
        #region static methods
        /// <summary>
        /// Load one Dictionary from DataSet
        /// </summary>
        /// <param name="dictCommon">Dictionary to load</param>
        /// <param name="strCodeSetName">Dictionary name</param>
        /// <param name="dsCodesets">Data source</param>
        internal static void ReloadDictionary(Dictionary<string, string> dictCommon, string strCodeSetName, DataSet dsCodesets)
        {
            try
            {
                // A null source or target does nothing.
                if (dsCodesets == null)
                    return;

                if (dictCommon == null)
                    return;

                // A missing table shows a warning and leaves the dictionary untouched, because
                // Clear has not run yet.
                if (!dsCodesets.Tables.Contains(strCodeSetName))
                {
                    HIPAAMessageBox.ShowWarning("Dictionary " + strCodeSetName + " not found!", "");
                    return;
                }

                dictCommon.Clear();


                // Column 0 is the key and column 1 the text. A repeated key makes Add throw, which
                // is logged, and the dictionary keeps the rows read before it.
                for (int i = 0; i < dsCodesets.Tables[strCodeSetName].Rows.Count; i++)
                {
                    string key = dsCodesets.Tables[strCodeSetName].Rows[i][0].ToString();
                    dictCommon.Add(key, dsCodesets.Tables[strCodeSetName].Rows[i][1].ToString());
                }

            }
            catch (Exception ex)
            {
                Log999.GetLog().ErrorMessage(ex);
            }
        }
        #endregion        
    }
}
