/*
 * Builds a window of labelled text rows, lets the user pick a workbook and reads it into the
 * form's lists when Import is clicked. Each AddTextRow call places one label and text box at
 * rowTop and then moves rowTop down, so the order of the calls in the constructor sets the layout.
 * The import button and result label are placed last, at whatever rowTop is left. On import,
 * ReadFile.ReadExcelFile receives every list by reference and the form itself, and the label then
 * shows either the counts or a nothing-read message.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace CS_TeklaStructures_RFEM_Link
{
    /// <summary>
    /// Main window: picks an exported workbook, holds the texts that find its sheets and reads it.
    /// </summary>
    public class RFEM_Link : Form
    {
        /// <summary>
        /// pathText is the path handed to the reader; the other boxes hold the texts used to find
        /// each sheet by name.
        /// </summary>
        public TextBox pathText;
        public TextBox nodesText;
        public TextBox linesText;
        public TextBox materialsText;
        public TextBox membersText;
        public TextBox setsOfMembersText;
        public TextBox longitudinalText;
        public TextBox shearText;
        public Button importButton;
        public Label resultLabel;

        /// <summary>
        /// These lists are null until ReadExcelFile assigns them by reference, and the result line
        /// reads each one's Count after a successful read.
        /// </summary>
        public ArrayList points;
        public ArrayList lines;
        public ArrayList beamMaterials;
        public ArrayList beamLines;
        public ArrayList setsOfMembers;
        public ArrayList longitudeBars;
        public ArrayList shearBars;
        public ArrayList setsOfMembersProfiles;

        cs_net_lib.CSLocalization csLocalization = new cs_net_lib.CSLocalization();
        /// <summary>
        /// This is the top of the next row, advanced by 28 per row; after the eight rows it is 12 +
        /// 8 × 28 = 236.
        /// </summary>
        int rowTop = 12;

        public RFEM_Link()
        {
            ClientSize = new Size(520, 320);

            // The path row is narrowed to 270 so that it ends at 145 + 270 = 415, leaving room for
            // the browse button at 420.
            pathText = AddTextRow("WORKBOOK", "");
            pathText.Width = 270;
            Button browseButton = new Button();
            browseButton.Text = csLocalization.GetText("BROWSE");
            // One pixel above the box lines the 23-pixel button up with the 20-pixel text box.
            browseButton.SetBounds(420, pathText.Top - 1, 90, 23);
            browseButton.Click += browseButton_Click;
            Controls.Add(browseButton);

            // Each text finds the first sheet whose name contains it
            nodesText = AddTextRow("NODES", "Nodes");
            linesText = AddTextRow("LINES", "Lines");
            materialsText = AddTextRow("MATERIALS", "Materials");
            membersText = AddTextRow("MEMBERS", "Members");
            setsOfMembersText = AddTextRow("SETSOFMEMBERS", "Sets of Members");
            longitudinalText = AddTextRow("LONGITUDINAL", "Longitudinal");
            shearText = AddTextRow("SHEAR", "Shear");

            importButton = new Button();
            importButton.Text = csLocalization.GetText("IMPORT");
            // rowTop is 236 here, so Import sits under the last row.
            importButton.SetBounds(145, rowTop, 90, 23);
            importButton.Click += importButton_Click;
            Controls.Add(importButton);

            resultLabel = new Label();
            resultLabel.SetBounds(12, rowTop + 35, 498, 50);
            Controls.Add(resultLabel);
        }

        /// <summary>
        /// Returns the box so the caller can keep it in a field. GetText returns the key itself
        /// when it has no text for it. Each box spans from 145 to 510, which is 10 pixels short of
        /// the client width.
        /// </summary>
        TextBox AddTextRow(string key, string text)
        {
            Label label = new Label();
            label.Text = csLocalization.GetText(key);
            label.SetBounds(12, rowTop + 3, 130, 20);
            TextBox textBox = new TextBox();
            textBox.Text = text;
            textBox.SetBounds(145, rowTop, 365, 20);
            Controls.Add(label);
            Controls.Add(textBox);
            rowTop += 28;
            return textBox;
        }

        void browseButton_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "Excel workbooks (*.xlsx;*.xls)|*.xlsx;*.xls";
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                pathText.Text = dialog.FileName;
            }
        }

        /// <summary>
        /// A fresh profile list is made on every click, so counts from an earlier import are not
        /// added to.
        /// </summary>
        void importButton_Click(object sender, EventArgs e)
        {
            // A null list would drop the set profiles
            setsOfMembersProfiles = new ArrayList();
            // No members or sets-of-members selection here: 0 and 0 read the members sheet
            if (ReadFile.ReadExcelFile(pathText.Text, ref points, ref lines, ref beamMaterials, ref beamLines, ref setsOfMembers, ref longitudeBars, ref shearBars, this, null, ref setsOfMembersProfiles, 0, 0, csLocalization))
            {
                // Placeholders {0} to {7} take the eight counts in the order they are passed.
                resultLabel.Text = string.Format(csLocalization.GetText("READRESULT"), points.Count, lines.Count, beamMaterials.Count, beamLines.Count, setsOfMembers.Count, longitudeBars.Count, shearBars.Count, setsOfMembersProfiles.Count);
            }
            else
            {
                resultLabel.Text = csLocalization.GetText("NOTHINGREAD");
            }
        }
    }
}
