/*
 * Fills a WinForms ListView from a tab-separated mapping file found in a Mappings folder.
 * LoadMapping calls FileExist to locate the file, takes the first line as column headers and adds
 * each later line as a row. Header text is drawn bold by ListView_DrawColumnHeader. If no file is
 * found, the list is disabled and left unchanged.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace HIPAAUtilities
{
    public static class FieldMappingUtil
    {
        /// <summary>
        /// An extension method, so it is called as listView.LoadMapping(name). The name is appended
        /// to the resolved Mappings folder path.
        /// </summary>
        public static void LoadMapping(this ListView listView, string fileName)
        {
            if (!FileExist(fileName, out var mappingFile))
            {
                listView.Enabled = false;
                return;
            }
            
            listView.View = View.Details;
            listView.Columns.Clear();
            // The handler only takes effect when the ListView is owner-drawn.
            listView.DrawColumnHeader += ListView_DrawColumnHeader;

            var regularFont = new Font(listView.Font, FontStyle.Regular);
            var boldFont = new Font(listView.Font, FontStyle.Bold);
            // The default is replaced by the number of non-blank header titles once the first line
            // has been read.
            var columnCount = 4;
            using (FileStream file = File.Open(mappingFile, FileMode.Open, FileAccess.Read))
            using (var reader = new StreamReader(file))
            {
                bool topHeadings = true;
                while (reader.ReadLine() is { } line)
                {
                    var row = line.Split('\t');
                    var parsedRow = new ListViewItem();

                    if (topHeadings)
                    {
                        topHeadings = false;
                        // Blank titles are skipped, so a header line "Field", "", "Source" makes
                        // two columns.
                        foreach (var columnTitle in row)
                            if (!string.IsNullOrWhiteSpace(columnTitle)) //ignore blank column headers
                                listView.Columns.Add(columnTitle);
                        columnCount = listView.Columns.Count;
                    }
                    else
                    {
                        // Cells beyond the header count are dropped: with 3 columns, a row of 5
                        // fields keeps only its first 3.
                        for (var index = 0; index < row.Length; index++)
                        {
                            //for when fewer columns are needed instead of the default 4 columns;
                            if (index >= columnCount) break;
                            if (index == 0) parsedRow.Text = row[index];
                            else parsedRow.SubItems.Add(row[index]);
                        }
                        // A line with no tab gives a single field and is shown in bold.
                        parsedRow.Font = row.Length == 1 ? boldFont : regularFont;
                        listView.Items.Add(parsedRow);
                    }
                }

                file.Close();
                reader.Close();
                reader.Dispose();
            }

            listView.Enabled = true;
            listView.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
        }

        private static void ListView_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            using (StringFormat sf = new StringFormat())
            {
                // Left alignment keeps StringFormat's default near alignment.
                switch (e.Header.TextAlign)
                {
                    case HorizontalAlignment.Right:
                        sf.Alignment = StringAlignment.Far;
                        break;
                    case HorizontalAlignment.Center:
                        sf.Alignment = StringAlignment.Center;
                        break;
                }
                e.DrawBackground();
                using (Font headerFont =
                    new Font(e.Font, FontStyle.Bold))
                    e.Graphics.DrawString(e.Header.Text, headerFont,
                        Brushes.Black, e.Bounds, sf);
            }
        }

        /// <summary>
        /// Tries the startup Mappings folder, then the common application data folder, then a fixed
        /// path, and uses the first that exists. If the file is missing from that folder, it
        /// returns false without checking the later ones.
        /// </summary>
        private static bool FileExist(string mappingFile, out string currentPath)
        {
            currentPath = "";
            var hipaaMappingsPath = "\\Mappings\\"; 
            //first switch to the applicaton startup folder
            var startUpFolder = Application.StartupPath + hipaaMappingsPath;
            if (!Directory.Exists(startUpFolder))
                //second switch is to the common application data folder which is where the installer installs to
                startUpFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\HIPAASuite\" +
                                Application.ProductName + hipaaMappingsPath;
            if (!Directory.Exists(startUpFolder))
                //third switch is to HIPAAsuite folder
                startUpFolder = @"C:\ProgramData\HIPAAsuite\HIPAA Claim Attachment Master" + hipaaMappingsPath;
            if (!Directory.Exists(startUpFolder)) return false;
            currentPath = startUpFolder + mappingFile;
            if (File.Exists(currentPath)) return true;
            return false;
        }
    }
}
