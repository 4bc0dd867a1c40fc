using Tekla.Structures.Model;
using Microsoft.Office.Interop.Excel;
using System;
using System.Collections;
using System.Collections.Generic;
using Tekla.Structures.Geometry3d;
using System.Windows.Forms;
namespace CS_TeklaStructures_RFEM_Link
{
    /// <summary>
    /// Turns the sheets of an exported workbook into row objects. Each reader returns false only at
    /// the first row whose column 0 is blank.
    /// </summary>
    public static class ReadFile
    {
        
        /// <summary>
        /// Reads sheet names of EXCEL workbook
        /// </summary>
        static public ArrayList ReadSheetsNames(string path, cs_net_lib.CSLocalization csLocalization)
        {
            // Stays empty when Excel is unavailable, on the version check, or when reading fails.
            ArrayList sheetNamesList = new ArrayList();

            // Get instance of EXCEL 
            Microsoft.Office.Interop.Excel.Application excelApp = new Microsoft.Office.Interop.Excel.Application();

            if (excelApp == null)
            {
                MessageBox.Show(csLocalization.GetText("EXCELNOTFOUND"));
            }
            else
            {
                excelApp.Visible = false;
                try
                {
                    // If EXCEL version is 15 and path contains ".xls", sheet names could not be read
                    if ((excelApp.Version == "15") && (path.Contains(".xls")))
                    {
                        // Contains also matches ".xlsx", so with version 15 no workbook is opened
                        // and the list stays empty.
                        MessageBox.Show(csLocalization.GetText("NOSHEETSLOADED"));
                        return sheetNamesList;
                    }
                    else

                    {
                        // Open EXCEL workbook, ReadOnly is true
                        var book = excelApp.Workbooks.Open(path, 0, true, 5, "", "", true, Microsoft.Office.Interop.Excel.XlPlatform.xlWindows, "\t", false, false, 0, true);
                        // Read sheet names
                        if (book != null)
                        {
                            // Worksheets is 1-based, so the loop runs from 1 to Count.
                            for (int sheetCount = book.Sheets.Count, sheetNo = 1; sheetNo < sheetCount + 1; sheetNo++)
                            {
                                Microsoft.Office.Interop.Excel.Worksheet workSheet = (Microsoft.Office.Interop.Excel.Worksheet)book.Worksheets[sheetNo];
                                sheetNamesList.Add(workSheet.Name);
                            }
                            // The workbook was opened read-only and is closed without saving.
                            book.Close(false, path, null);
                        }
                    }
                }
                catch
                {
                    MessageBox.Show(csLocalization.GetText("COULDNOTREADSHEETNAMES") + path);

                }
            }
            return sheetNamesList;
        }

        /// <summary>
        /// Reads sheet from EXCEL workbook
        /// </summary>
        public static ArrayList ReadExcelSheet(Worksheet sheet, int sheetType, ArrayList setsOfMembersProfiles, cs_net_lib.CSLocalization csLocalization)
        {
            // sheetType selects the reader: 0 nodes, 1 lines, 2 materials, 3 members, 4 sets of
            // members, 5 longitudinal rebar, 6 shear rebar. Data starts at sheet row 3.
            ArrayList rowList = new ArrayList();
            /// rowStart: Data start from row = 3 
            int rowStart = 3;
            // Holds the current set-of-members number across rows of a rebar sheet. It starts at
            // -1, so data rows above the first headline row get set number -1.
            int setsOfMembersNo = -1;
            bool isRowEmpty = false;
            for (int rowNo = rowStart; ;rowNo++ )
            {
                // columnNo restarts for each row, and the row readers advance it once per cell.
                int columnNo = 0;
                List<string> rowCells = new List<string>();
                // Only the first 20 columns are read. Text returns the cell as displayed, so
                // numbers arrive in the sheet's format; GetDoubleFromString accepts a comma as the
                // decimal mark.
                for (int column = 1; column <= 20; column++)
                { 
                    Microsoft.Office.Interop.Excel.Range cell = (Microsoft.Office.Interop.Excel.Range)sheet.Cells[rowNo, column];
                    rowCells.Add(cell.Text);
                }
                switch (sheetType)
                {
                    case 0:
                        isRowEmpty = ReadNodeRow(rowList, rowCells, ref rowNo, ref columnNo, csLocalization);
                        break;
                    case 1:
                        isRowEmpty = ReadLinesRow(rowList, rowCells, ref rowNo, ref columnNo, csLocalization);
                        break;

                    case 2:
                        isRowEmpty = ReadMaterialsRow(rowList, rowCells, ref rowNo, ref columnNo, csLocalization);
                        break;
                    case 3:
                        isRowEmpty = ReadMembersRow(rowList, rowCells, ref rowNo, ref columnNo, csLocalization);
                        break;
                    case 4:
                        isRowEmpty = ReadSetOfMembersRow(rowList, rowCells, ref rowNo, ref columnNo, csLocalization);
                        break;
                    case 5:
                        isRowEmpty = ReadLongitudalRebarRow(rowList, rowCells, ref rowNo, ref columnNo, ref setsOfMembersNo, ref setsOfMembersProfiles, csLocalization);
                        break;
                    case 6:
                        isRowEmpty = ReadShearRebarRow(rowList, rowCells, ref rowNo, ref columnNo, ref setsOfMembersNo, ref setsOfMembersProfiles, csLocalization);
                        break;
                }

                // A row reader returns false only when column 0 is blank. The first row with an
                // empty first cell therefore ends the sheet, even if rows below it hold data.
                if(!isRowEmpty)
                {
                    break;
                }
            }
            return rowList;
        }

        /// <summary>
        /// Returns the 1-based position, as Worksheets expects, of the first name containing text.
        /// With no match it returns Count + 1, and with an empty list it returns 1.
        /// </summary>
        public static int GetSheetIndexFromList(string text, ArrayList sheetNamesList)
        {
            int sheetIndex = 1;
                     
            foreach (string sheetName in sheetNamesList)
            {

                if (sheetName.Contains(text))
                {
                    break;
                }
                sheetIndex++;
            }
                                   
            return sheetIndex;

        }

        /// <summary>
        /// Unlike GetSheetIndexFromList, spaces are removed from text before matching. With no
        /// match the unchanged text is returned. ReadExcelFile uses the name only in its warning.
        /// </summary>
        public static string GetSheetNameFromList(string text, ArrayList sheetNamesList)
        {
            string sheetName = text;
            // The condition runs once and the body always breaks, so this is a single Replace of
            // all spaces. The same pattern appears in every row reader.
            while ((text = text.Replace(" ", "")).Length > 0)
            {
                break;
            }
            
            foreach (string sheet in sheetNamesList)
            {

                if (sheet.Contains(text))
                {
                    return sheet;
                }
            }

            return sheetName;

        }



        #region Read rows

        public static bool ReadMembersRow(ArrayList rowList, List<string> cells, ref int rowNo, ref int columnNo, cs_net_lib.CSLocalization csLocalization)
        {
            MemberSheetRow memberRow = new MemberSheetRow();
            bool rowFound = true;

           
           
                foreach (string cell in cells)
                {
                    string cellText = cell;
                    
              
                    //remove spaces
                    while ((cellText = cellText.Replace(" ", "")).Length > 0)
                    {
                        break;
                    }

                    if (cellText != "")
                    {
                        try
                        {
                            // Only column 1 is stored; column 0 only has to be non-blank to keep
                            // reading.
                            if (columnNo < 2)
                            {
                                switch (columnNo)
                                {
                                    case 1:
                                        // The one-based number is stored zero-based, so "4"
                                        // becomes 3.
                                        memberRow.lineNo = Convert.ToInt32(cellText) - 1; 
                                        break;
                                }
                            }
                        }
                        catch (Exception)
                        {
                            // Reports the sheet's row and column, so sheet row 5, column C
                            // (cell index 2) shows "Row No. :5 Column No. :3". After a
                            // failed cell the field keeps its default and the row is still added.
                            System.Windows.Forms.MessageBox.Show(csLocalization.GetText(constants.WRONGFORMAT) + "Row No. :" + rowNo.ToString() + " Column No. :" + (columnNo + 1).ToString() + ")", csLocalization.GetText("WARNING"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning); //Wrong format
                        }

                    }
                    else
                    {
                        if (columnNo == 0)
                        {
                            return false;
                        }
                    }
                    columnNo++;
                }                   
            
             // rowFound is never changed here, so every row that does not end the sheet is added.
             if (memberRow != null && rowFound)
                {
                    rowList.Add(memberRow);
                }

            
          
            return true;
        }


        public static bool ReadSetOfMembersRow(ArrayList rowList, List<string> cells, ref int rowNo, ref int columnNo, cs_net_lib.CSLocalization csLocalization)
        {
            SetsOfMembers setOfMembersRow = new SetsOfMembers();
            bool rowFound = true;

           
                foreach (string cell in cells)
                {
                    if (rowNo >= 3)
                    {
                    string cellText = cell;

                     //remove spaces
                    while ((cellText = cellText.Replace(" ", "")).Length > 0)
                    {
                        break;
                    }

                    if (cellText != "")
                    {
                        try
                        {
                            if (columnNo < 4)
                            {
                                switch (columnNo)
                                {
                                    case 1:
                                        setOfMembersRow.description = cellText;
                                        break;
                                    case 2:
                                        setOfMembersRow.type = cellText;
                                        break;
                                    case 3:
                                        // Any unparsable position keeps the whole set out of the
                                        // list. The method still returns true, so reading
                                        // continues with the next row.
                                        rowFound = ParsePositionsString(cellText, setOfMembersRow.positionsOfMembers);
                                        break;
                                }
                            }
                        }
                        catch (Exception)
                        {
                            System.Windows.Forms.MessageBox.Show(csLocalization.GetText(constants.WRONGFORMAT) + "Row No. :" + rowNo.ToString() + " Column No. :" + (columnNo + 1).ToString() + ")", csLocalization.GetText("WARNING"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning); //Wrong format
                        }

                    }
                    else
                    {
                        if (columnNo == 0)
                        {
                            return false;
                        }
                    }
                    }
                    columnNo++;
                }


            if (setOfMembersRow != null && rowFound)
            {
                rowList.Add(setOfMembersRow);
            }

            return true;
        }



        public static bool ReadMaterialsRow(ArrayList rowList, List<string> cells, ref int rowNo, ref int columnNo, cs_net_lib.CSLocalization csLocalization)
        {
            MaterialSheetRow materialSheetRow = new MaterialSheetRow();

           
                foreach (string cell in cells)
                {
                    string cellText = cell;
                  
                    //remove spaces
                    while ((cellText = cellText.Replace(" ", "")).Length > 0)
                    {
                        break;
                    }

                    if (cellText != "")
                    {
                        try
                        {
                            if (columnNo < 2)
                            {
                                switch (columnNo)
                                {
                                    case 1:
                                        // If ParseMaterial throws, the warning is shown and the
                                        // row is still added with material at its default.
                                        ParseMaterial(cellText, ref materialSheetRow.material);
                                        break;
                                }
                            }
                        }
                        catch (Exception)
                        {
                            System.Windows.Forms.MessageBox.Show(csLocalization.GetText(constants.WRONGFORMAT) + "Row No. :" + rowNo.ToString() + " Column No. :" + (columnNo + 1).ToString() + ")", csLocalization.GetText("WARNING"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning); //Wrong format
                        }

                    }
                    else
                    {
                        if (columnNo == 0)
                        {
                            return false;
                        }
                    }
                    columnNo++;
                }
           

            if (materialSheetRow != null)
            {
                rowList.Add(materialSheetRow);
            }

            return true;
        }

        public static bool ReadLongitudalRebarRow(ArrayList rowList, List<string> cells, ref int rowNo, ref int columnNo, ref int longRebarSetsOfMembersNo, ref ArrayList setsOfMembersProfiles, cs_net_lib.CSLocalization csLocalization)
        {
            LongitudalRebar longRebarSheetRow = new LongitudalRebar();

            
                foreach (string cell in cells)
                {
                    if (rowNo >= 3)
                    {
                    string cellText = cell;
                    
                   
                  
                    //remove spaces
                    while ((cellText = cellText.Replace(" ", "")).Length > 0)
                    {
                        break;
                    }

                    if (cellText != "")
                    {
                        try
                        {
                            // Column 4 and every column from 7 on are ignored.
                            if (columnNo < 7)
                            {
                                switch (columnNo)
                                {
                                    case 0:
                                        // A headline row returns before the row is added.
                                        // Headlines never appear in the result, and their other
                                        // columns are not read.
                                        if (IsLongRebarHeadLineRow(cellText, ref longRebarSetsOfMembersNo, ref setsOfMembersProfiles))
                                        {
                                            // it is a headline row  (structural element name)
                                            return true;
                                        }
                                        else
                                        {
                                            // Data rows take the set number of the last headline
                                            // row seen in this sheet.
                                            longRebarSheetRow.setOfMembersNo = longRebarSetsOfMembersNo;
                                        }
                                        break;
                                    case 1:

                                        // 0 means bottom, 1 means top, and -1 means neither.
                                        longRebarSheetRow.position = GetRebarPosition(cellText);
                                        break;
                                    case 2:
                                        longRebarSheetRow.noOfBars = Convert.ToInt32(cellText);
                                        break;
                                    case 3:
                                        longRebarSheetRow.diameter = GetDoubleFromString(cellText);
                                        break;

                                    case 5:
                                        // Scaled by 1000, so "2,35" becomes 2350. The diameter
                                        // above is stored as written.
                                        longRebarSheetRow.xMin = GetDoubleFromString(cellText) * 1000.0;
                                        break;
                                    case 6:
                                        longRebarSheetRow.xMax = GetDoubleFromString(cellText) * 1000.0;
                                        break;
                                }
                            }
                        }
                        catch (Exception)
                        {
                            System.Windows.Forms.MessageBox.Show(csLocalization.GetText(constants.WRONGFORMAT) + "Row No. :" + rowNo.ToString() + " Column No. :" + (columnNo + 1).ToString() + ")", csLocalization.GetText("WARNING"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning); //Wrong format
                        }

                    }
                    else
                    {
                        if (columnNo == 0)
                        {
                            return false;
                        }
                    }
                  }
                    columnNo++;
                }


            if (longRebarSheetRow != null)
            {
                rowList.Add(longRebarSheetRow);
            }

            return true;
        }

        public static bool ReadShearRebarRow(ArrayList rowList, List<string> cells, ref int rowNo, ref int columnNo, ref int shearRebarSetsOfMembersNo, ref ArrayList setsOfMembersProfiles, cs_net_lib.CSLocalization csLocalization)
        {
            ShearRebar shearRebarSheetRow = new ShearRebar();


            foreach (string cell in cells)
            {
                if (rowNo >= 3)
                {
                    string cellText = cell;

                    //remove spaces
                    while ((cellText = cellText.Replace(" ", "")).Length > 0)
                    {
                        break;
                    }

                    if (cellText != "")
                    {
                        try
                        {
                            // Columns 3 and 7, and every column from 9 on, are ignored.
                            if (columnNo < 9)
                            {
                                switch (columnNo)
                                {
                                    case 0:
                                        if (IsLongRebarHeadLineRow(cellText, ref shearRebarSetsOfMembersNo, ref setsOfMembersProfiles))
                                        {
                                            // it is a headline row  (structural element name)
                                            return true;
                                        }
                                        else
                                        {
                                            // The set number is taken first, so a row whose item
                                            // number fails to parse still gets the current set.
                                            shearRebarSheetRow.setOfMembersNo = shearRebarSetsOfMembersNo;
                                            shearRebarSheetRow.itemNo = Convert.ToInt32(cellText);
                                        }
                                        break;
                                   
                                    case 1:
                                        shearRebarSheetRow.noOfBars = Convert.ToInt32(cellText);
                                        break;
                                    case 2:
                                        shearRebarSheetRow.diameter = GetDoubleFromString(cellText);
                                        break;
                                    
                                    case 4:
                                        shearRebarSheetRow.xMin = GetDoubleFromString(cellText) * 1000.0;
                                        break;
                                    case 5:
                                        shearRebarSheetRow.xMax = GetDoubleFromString(cellText) * 1000.0;
                                        break;
                                    case 6:
                                        // Spacing is scaled by 1000, like xMin and xMax.
                                        shearRebarSheetRow.spacing = GetDoubleFromString(cellText) * 1000.0;
                                        break;
                                    case 8:
                                        shearRebarSheetRow.noOfSections = Convert.ToInt32(cellText);
                                        break;
                                }
                            }
                        }
                        catch (Exception)
                        {
                            System.Windows.Forms.MessageBox.Show(csLocalization.GetText(constants.WRONGFORMAT) + "Row No. :" + rowNo.ToString() + " Column No. :" + (columnNo + 1).ToString() + ")", csLocalization.GetText("WARNING"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning); //Wrong format
                        }

                    }
                    else
                    {
                        if (columnNo == 0)
                        {
                            return false;
                        }
                    }
                }
                columnNo++;
            }


            if (shearRebarSheetRow != null)
            {
                rowList.Add(shearRebarSheetRow);
            }

            return true;
        }

        public static bool IsLongRebarHeadLineRow( string cellText, ref int setsOfMembersNo, ref ArrayList setsOfMembersProfiles)
        {
            // maybe it is head
            bool res = false;
            // Any text containing the identifier counts as a headline, even when the number or the
            // profile cannot be parsed.
            if (cellText.Contains(constants.REBAR_HEADLINE_IDENTIFICATOR))
            {
                // it is head
                res = true;
                try
                {
                    // The set number ends just before "*".
                    int numberEnd = cellText.IndexOf("*");
                    string setNoText = cellText.Substring(0, numberEnd);
                    int startSearchStr = cellText.IndexOf(constants.REBAR_HEADLINE_IDENTIFICATOR);
                    setNoText = setNoText.Substring(startSearchStr + constants.REBAR_HEADLINE_IDENTIFICATOR.Length);
                    // If the number cannot be parsed, setsOfMembersNo becomes -1, as above the
                    // first headline, so following data rows and the profile below are not stored
                    // under the previous set's number.
                    setsOfMembersNo = Convert.ToInt32(setNoText);
                }
                catch (Exception)
                {
                    setsOfMembersNo = -1;
                }
                  
                try
                {
                      int startSearchStr = cellText.IndexOf(constants.REBAR_PROFILE_IDENTIFICATOR);
                      SetOfMembersProfile aSetOfMembersProfile = new SetOfMembersProfile();
                      aSetOfMembersProfile.profile = cellText.Substring(startSearchStr + constants.REBAR_PROFILE_IDENTIFICATOR.Length);
                      aSetOfMembersProfile.setOfMembersNo = setsOfMembersNo;
                      aSetOfMembersProfile.profile = SwitchSidesIfRectangle(aSetOfMembersProfile.profile);// ensures that 500*300(length*height) becames 300*500(B*H)
                      // If setsOfMembersProfiles is null, Add throws and the empty catch drops the
                      // profile, but res stays true.
                      setsOfMembersProfiles.Add(aSetOfMembersProfile);
                }
                catch (Exception)
                {
                }
            }
            return res;
        }

        public static string  SwitchSidesIfRectangle(string setProfile)
        {
            if (setProfile.Contains(constants.MULTIPLICATE))
            {
                string firstSide=  setProfile.Substring(0, setProfile.IndexOf(constants.MULTIPLICATE)); 
                // Only the first separator splits, and the + 1 skips one character, so the
                // separator is taken to be one character long. For example, "a*b*c" becomes
                // "b*c*a".
                setProfile = setProfile.Substring(setProfile.IndexOf(constants.MULTIPLICATE)+1) + constants.MULTIPLICATE + firstSide;
            }
            return setProfile;
        }

        public static bool ReadLinesRow(ArrayList rowList, List<string> cells, ref int rowNo, ref int columnNo, cs_net_lib.CSLocalization csLocalization)
        {
            //skip first 2 rows
            if (rowNo >= 3)
            {
                ArrayList lineNodes = new ArrayList();
                bool rowFound = true;

               
                    foreach (string cell in cells)
                    {
                        string cellText = cell;

                        //remove spaces
                        while ((cellText = cellText.Replace(" ", "")).Length > 0)
                        {
                            break;
                        }

                        if (cellText != "")
                        {
                            try
                            {
                                if (columnNo < 3)
                                {
                                    switch (columnNo)
                                    {
                                        case 2:
                                            rowFound = ParsePositionsString(cellText, lineNodes);
                                            break;
                                    }
                                }
                            }
                            catch (Exception)
                            {
                                System.Windows.Forms.MessageBox.Show(csLocalization.GetText(constants.WRONGFORMAT) + "Row No. :" + rowNo.ToString() + " Column No. :" + (columnNo + 1).ToString() + ")", csLocalization.GetText("WARNING"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning); //Wrong format
                            }

                        }
                        else
                        {
                            if (columnNo == 0)
                            {
                                return false;
                            }
                        }
                        columnNo++;
                    }

                // Each line is stored as one ArrayList of zero-based node indices. It is left out
                // if any entry failed to parse.
                if (lineNodes != null && rowFound)
                {
                    rowList.Add(lineNodes);
                }
               

            }
            return true;
        }


        public static bool ReadNodeRow(ArrayList rowList, List<string> cells, ref int rowNo, ref int columnNo, cs_net_lib.CSLocalization csLocalization)
        {
                //skip first 2 rows
                if (rowNo >= 3)
                {
                    // Only X and Z are read from the sheet; Y keeps the value given by new
                    // Point().
                    Tekla.Structures.Geometry3d.Point nodePoint = new Tekla.Structures.Geometry3d.Point();

                
                    foreach (string cell in cells)
                    {
                        string cellText = cell;

                        //remove spaces
                        while ((cellText = cellText.Replace(" ", "")).Length > 0)
                        {
                            break;
                        }

                        if (cellText != "")
                        {
                            try
                            {
                                if (columnNo < 6)
                                {
                                    switch (columnNo)
                                    {
                                        case 4:
                                            // Scaled by 1000, so "3,5" becomes 3500.
                                            nodePoint.X = GetDoubleFromString(cellText) * 1000.0;
                                            break;
                                        case 5:
                                            nodePoint.Z = GetDoubleFromString(cellText) * 1000.0;
                                            break;
                                    }
                                }
                            }
                            catch (Exception)
                            {
                                System.Windows.Forms.MessageBox.Show(csLocalization.GetText(constants.WRONGFORMAT) + "Row No. :" + rowNo.ToString() + " Column No. :" + (columnNo + 1).ToString() + ")", csLocalization.GetText("WARNING"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning); //Wrong format
                            }

                        }
                        else
                        {
                            if (columnNo == 0)
                            {
                                return false;
                            }
                        }
                        columnNo++;
                    }

                    if (nodePoint != null)
                    {
                        rowList.Add(nodePoint);
                    }
                }

            return true;
        }

        #endregion

        #region Parse positions
        /// <summary>
        /// "1,3,7" adds 0, 2 and 6. An empty string adds nothing and returns true. An unparsable
        /// entry, such as the empty one after a trailing comma, makes the result false, but the
        /// other entries are still added.
        /// </summary>
        public static Boolean ParsePositionsString(String pointString, ArrayList listOfPoints)
        {
            pointString = TrimMore(ref pointString);
            Boolean result = true;
            
            if (pointString.Length != 0 )
            {
                String[] pointData = pointString.Split(',');

                //itterate through parts of points data
                for (int i = 0; i < pointData.Length; i++)
                {
                    try
                    {
                        //add int part of data to pointList
                        int pointNo = Int32.Parse(pointData[i]);
                        listOfPoints.Add(pointNo - 1);

                    }
                    catch (Exception)
                    {
                        result = false;
                    }
                }

                    

            }
            return result;
        }

        /// <summary>
        /// BOTTOM is tested first, so text containing both markers counts as bottom.
        /// </summary>
        public static int GetRebarPosition(string cellText)
        {
            // maybe it is at bottom
            if (cellText.Contains(constants.BOTTOM))
            {
                return 0;
            }
            else
            {
                // maybe it is on top
                if (cellText.Contains(constants.TOP))
                {
                    return 1;
                }
                else
                {
                    return -1;
                }
            }
        }

        public static void ParseMaterial(string cellText, ref string material)
        {
            // search for first split index
            int firstSplitInd = cellText.IndexOf(constants.TYPE_ROW_FIRST_MATERIAL_SPLIT);

            // Keeps the characters before the first split. A missing split gives -1, which makes
            // Substring throw into the caller's warning.
            material = cellText.Substring(0, firstSplitInd);

            // search for the last split index
            int lastSplitInd = (material.LastIndexOf(constants.TYPE_ROW_SECOND_MATERIAL_SPLIT) + 1);
            // from lastSplitInd use the rest of chars to the end of material string
            material = material.Substring(lastSplitInd);
        }

        #endregion



        /// <summary>
        /// Reads the nodes, lines, materials, members, sets-of-members, longitudinal and shear
        /// sheets in that order into the ref lists. Each sheet is found by the text in the matching
        /// dialog field. Returns false on any failure.
        /// </summary>
        public static bool ReadExcelFile(string path, ref ArrayList points, ref ArrayList lines, ref ArrayList beamMaterials, ref ArrayList beamLines, ref ArrayList setsOfMembers, ref ArrayList longitudeBars, ref ArrayList shearBars, RFEM_Link dialog, ArrayList sheet_names, ref ArrayList setsOfMembersProfiles, int membersComboSelectedIndex, int setsOfMembersComboSelectedIndex, cs_net_lib.CSLocalization csLocalization)
        {

            bool res = true;

            //get EXCEL object
            try
            {
                Microsoft.Office.Interop.Excel.Worksheet sheet;


                Microsoft.Office.Interop.Excel.Application excelApp = new Microsoft.Office.Interop.Excel.Application();
                if (excelApp == null)
                {
                    System.Windows.Forms.MessageBox.Show(csLocalization.GetText("EXCELNOTFOUND"));
                }
                else
                {
                    excelApp.Visible = false;
                    try
                    {
                        // If EXCEL version is 15 and path contains ".xls", sheet names could not be read
                        if ((excelApp.Version == "15") && (path.Contains(".xls")))
                        {
                            // Unlike ReadSheetsNames, this returns false without a message.
                            return false;
                        }
                        else

                        {
                            // open EXCEL workbook
                            var book = excelApp.Workbooks.Open(path, 0, true, 5, "", "", true, Microsoft.Office.Interop.Excel.XlPlatform.xlWindows, "\t", false, false, 0, true);
                            if (book != null)
                            {
                                // Reading the names opens the same file a second time in a
                                // separate Excel instance.
                                if (sheet_names == null)
                                {
                                    sheet_names = ReadSheetsNames(path, csLocalization); 
                                }
                                
                                string sheetName = "";


                                {

                                    int sheetIndex = 0;

                                    try
                                    {

                                        sheetIndex = GetSheetIndexFromList(dialog.nodesText.Text, sheet_names);
                                        sheetName = GetSheetNameFromList(dialog.nodesText.Text, sheet_names);

                                        // When no sheet name matches, the index is one past the
                                        // last sheet and this lookup throws. The catch below then
                                        // stops all remaining sheets. Lists already assigned keep
                                        // their new values.
                                        sheet = (Worksheet)book.Worksheets[sheetIndex];

                                        points = ReadExcelSheet(sheet, 0, null, csLocalization);

                                        sheetIndex = GetSheetIndexFromList(dialog.linesText.Text, sheet_names);
                                        sheetName = GetSheetNameFromList(dialog.linesText.Text, sheet_names);

                                        sheet = (Worksheet)book.Worksheets[sheetIndex];

                                        lines = ReadExcelSheet(sheet, 1, null, csLocalization);


                                        sheetIndex = GetSheetIndexFromList(dialog.materialsText.Text, sheet_names);
                                        sheetName = GetSheetNameFromList(dialog.materialsText.Text, sheet_names);

                                        sheet = (Worksheet)book.Worksheets[sheetIndex];

                                        beamMaterials = ReadExcelSheet(sheet, 2, null, csLocalization);


                                        // The members sheet is read only when both selections are
                                        // 0; otherwise beamLines keeps what the caller passed in.
                                        if (membersComboSelectedIndex == 0 && setsOfMembersComboSelectedIndex == 0)
                                        {
                                            sheetIndex = GetSheetIndexFromList(dialog.membersText.Text, sheet_names);
                                            sheetName = GetSheetNameFromList(dialog.membersText.Text, sheet_names);

                                            sheet = (Worksheet)book.Worksheets[sheetIndex];

                                            beamLines = ReadExcelSheet(sheet, 3, null, csLocalization);
                                        }

                                        sheetIndex = GetSheetIndexFromList(dialog.setsOfMembersText.Text, sheet_names);
                                        sheetName = GetSheetNameFromList(dialog.setsOfMembersText.Text, sheet_names);

                                        sheet = (Worksheet)book.Worksheets[sheetIndex];

                                        setsOfMembers = ReadExcelSheet(sheet, 4, null, csLocalization);


                                        // It is read inside of this  function, to get sets of members profiles
                                        sheetIndex = GetSheetIndexFromList(dialog.longitudinalText.Text, sheet_names);
                                        sheetName = GetSheetNameFromList(dialog.longitudinalText.Text, sheet_names);

                                        sheet = (Worksheet)book.Worksheets[sheetIndex];

                                        // Passing the caller's list lets each headline row append
                                        // a SetOfMembersProfile to it.
                                        longitudeBars = ReadExcelSheet(sheet, 5, setsOfMembersProfiles, csLocalization);


                                        // It is read inside of this  function, to get sets of members profiles
                                        ArrayList shearSetsOfMembersProfiles = new ArrayList();
                                        sheetIndex = GetSheetIndexFromList(dialog.shearText.Text, sheet_names);
                                        sheetName = GetSheetNameFromList(dialog.shearText.Text, sheet_names);

                                        sheet = (Worksheet)book.Worksheets[sheetIndex];

                                        shearBars = ReadExcelSheet(sheet, 6, shearSetsOfMembersProfiles, csLocalization);

                                        // The shear sheet's profiles go into their own list and
                                        // are used only when setsOfMembersProfiles is null;
                                        // otherwise they are dropped. With a null list, the Add in
                                        // IsLongRebarHeadLineRow throws into its empty catch, so
                                        // no profiles from the longitudinal sheet survive.
                                        if (setsOfMembersProfiles == null)
                                        {
                                            setsOfMembersProfiles = shearSetsOfMembersProfiles;
                                        }
                                    }


                                    catch (Exception)
                                    {
                                        // This catches any failure in the reads above, not only a
                                        // missing sheet. sheetName is the last one looked up.
                                        System.Windows.Forms.MessageBox.Show(csLocalization.GetText("SHEET NOT FOUND") + constants.TYPE_ROW_SECOND_MATERIAL_SPLIT + sheetName,csLocalization.GetText("WARNING"),System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Warning); 
                                        res = false;
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                        res = false;
                    }
                }
            }
            catch (Exception)
            {
                res = false;
            }
            //return result
            return res;
        }

        #region Other functions

        private static String TrimMore(ref String text)
        {
            //remove leading and trailing whitespaces
            text = text.Trim();

            int i = 0;
            //reduce double spaces to single ones
            while (i < text.Length - 1)
            {
                if (text.Substring(i, 2) == "  ")
                    text = text.Remove(i, 1);
                else
                    i++;
            }
            return text;
        }


        /// <summary>
        /// Gets double from string.
        /// </summary>
        public static double GetDoubleFromString(string str)
        {
            // "1,5" becomes 1.5 under the invariant culture. A value with a thousands separator,
            // such as "1,234.5", becomes "1.234.5" and throws.
            str = str.Replace(',', '.');
            return System.Convert.ToDouble(str, System.Globalization.CultureInfo.InvariantCulture);
        }

        #endregion




    }
}
