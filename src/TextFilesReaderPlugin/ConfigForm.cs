/*
 * Dialog for choosing a source folder, whether to recurse into subfolders, which file extensions
 * to read and whether to keep HTML formatting. The folder and the recursion flag are kept as
 * key/value rows in an XML file under the application directory. The constructor loads those two
 * values after the designer builds the controls, then checks every extension. OK writes the table
 * back and closes with DialogResult.OK. The extension choices and the HTML flag are not stored, so
 * each time the form opens they fall back to all extensions checked and the designer's unchecked
 * HTML box.
 */
using System;
using System.IO;
using System.Data;
using System.Collections.ObjectModel;
using System.Windows.Forms;


namespace TextFilesReaderPlugin
{
    public partial class ConfigForm : Form
    {
        /// <summary>
        /// The path is built from the application base directory, not the current working
        /// directory.
        /// </summary>
        string configFile = AppDomain.CurrentDomain.BaseDirectory+"plugins/TextFilesReaderPlugin.conf";
        /// <summary>
        /// Each row pairs a setting name in column k ("folder" or "subfolders") with its text value
        /// in column v.
        /// </summary>
        DataTable tbl = new DataTable("config");

        public Collection<string> Extensions
        {
            get
            {
                Collection<string> Result = new Collection<string>();
                foreach (int index in lbExtensions.CheckedIndices)
                {
                    // Trimming the asterisk turns "*.html" into ".html", the suffix form the
                    // reader compares against lowercased file extensions.
                    Result.Add(lbExtensions.Items[index].ToString().Trim("*".ToCharArray()));
                }
                return Result;
            }
        }

        public bool PreserveHtmlFormat
        {
            get { return cbPreserveFormatting.Checked; }
        }

        public string Folder
        {
            get { return tbFolder.Text; }
            set { tbFolder.Text = value; }
        }

        public bool SubFolders
        {
            get { return cbSubdirs.Checked; }
            set { cbSubdirs.Checked = value; }
        }

        public ConfigForm()
        {
            InitializeComponent();
            // The columns must exist before ReadXml so stored rows map onto them. A missing or
            // unreadable file leaves the table empty and the designer defaults stand.
            tbl.Columns.Add("k", typeof(string));
            tbl.Columns.Add("v", typeof(string));

            if (File.Exists(configFile))
            {
                try { tbl.ReadXml(configFile); }
                catch { ; }
            }
            DataRow[] rows = tbl.Select("k='folder'");
            if (rows.Length > 0) tbFolder.Text = rows[0]["v"].ToString();
            rows = tbl.Select("k='subfolders'");
            // Convert.ToBoolean accepts the "True"/"False" text written by btnOK_Click; any other
            // stored text throws here.
            if (rows.Length > 0) cbSubdirs.Checked = Convert.ToBoolean(rows[0]["v"].ToString());

            for (int i=0; i<lbExtensions.Items.Count; i++)
                lbExtensions.SetItemChecked(i, true);

        }


        private void button1_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog fb = new FolderBrowserDialog())
            {
                // The current folder is preselected in the browser only while it still exists.
                if (Directory.Exists(tbFolder.Text))
                    fb.SelectedPath= tbFolder.Text;
                if (fb.ShowDialog() == DialogResult.OK)
                {
                    tbFolder.Text = fb.SelectedPath;
                }
            }
        }

        private void cbSubdirs_CheckedChanged(object sender, EventArgs e)
        {
        
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            DataRow[] rows = tbl.Select("k='folder'");
            if (rows.Length > 0) rows[0]["v"] = tbFolder.Text;
            else
            {
                DataRow row = tbl.NewRow();
                row["k"] = "folder";
                row["v"] = tbFolder.Text.Trim();
                tbl.Rows.Add(row);
            }
            // Each key is updated in its first existing row or added as a new row, so the table
            // holds one row per key.
            tbl.AcceptChanges();
            rows = tbl.Select("k='subfolders'");
            if (rows.Length > 0) rows[0]["v"] = cbSubdirs.Checked.ToString();
            else
            {
                DataRow row = tbl.NewRow();
                row["k"] = "subfolders";
                row["v"] = cbSubdirs.Checked.ToString();
                tbl.Rows.Add(row);
            }
            tbl.AcceptChanges();
            // A failed delete is ignored, and WriteXml then writes the file at the same path.
            try { if(File.Exists(configFile))File.Delete(configFile); }
            catch { ; }
            tbl.WriteXml(configFile);
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
