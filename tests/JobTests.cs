/*
 * Runs the program against sample.xlsx, a workbook kept beside the test assembly. The first test
 * starts the program through its entry point. The second lists the workbook's sheet names. The
 * third fills the main window, clicks Import and then checks the result line and single parsed
 * values from each sheet.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using CS_TeklaStructures_RFEM_Link;
using Xunit;

// The window tests and the start share Application.OpenForms
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public class JobTests
    {
        static readonly string samplePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample.xlsx");

        [Fact]
        public void StartEndsAtTheRefusedLicenceWithoutAWindow()
        {
            // Invoking with null arguments works only because the entry point takes no parameters.
            typeof(RFEM_Link).Assembly.EntryPoint.Invoke(null, null);

            // Any form still open after the entry point returns would fail this check.
            Assert.Empty(Application.OpenForms);
        }

        [Fact]
        public void ReadSheetsNamesListsTheSheetsInOrder()
        {
            ArrayList names = ReadFile.ReadSheetsNames(samplePath, new cs_net_lib.CSLocalization());

            Assert.Equal(new[] { "1.1 Nodes", "1.2 Lines", "1.3 Materials", "1.17 Members", "1.21 Sets of Members", "Longitudinal Reinforcement", "Shear Reinforcement" }, names.ToArray());
        }

        [Fact]
        public void ImportReadsEverySheetOfTheWorkbook()
        {
            RFEM_Link window = new RFEM_Link();
            // The window is shown first because PerformClick raises Click only on a button that
            // can be selected, and a hidden button cannot.
            window.Show();
            window.pathText.Text = samplePath;
            window.importButton.PerformClick();
            // The form's fields stay readable after Close, so the checks below run on the closed
            // window.
            window.Close();

            Assert.Equal("Read 3 nodes, 2 lines, 2 materials, 2 members, 2 sets of members, 3 longitudinal and 2 shear rebar rows, 2 set profiles.", window.resultLabel.Text);
            // The nodes sheet ends at its blank row; "6,5" m is 6500 mm
            Tekla.Structures.Geometry3d.Point node = (Tekla.Structures.Geometry3d.Point)window.points[2];
            Assert.Equal(6500.0, node.X);
            Assert.Equal(3000.0, node.Z);
            Assert.Equal(new ArrayList { 1, 2 }, (ArrayList)window.lines[1]);
            Assert.Equal("ConcreteC30/37", ((MaterialSheetRow)window.beamMaterials[0]).material);
            Assert.Equal(1, ((MemberSheetRow)window.beamLines[1]).lineNo);
            // Members 1 and 2 come out as 0 and 1 because positions are stored zero-based.
            Assert.Equal(new ArrayList { 0, 1 }, ((SetsOfMembers)window.setsOfMembers[0]).positionsOfMembers);
            LongitudalRebar top = (LongitudalRebar)window.longitudeBars[1];
            // The values are boxed into object arrays, so each one must match in type as well as
            // value: the int 1 would not equal the double 1.0.
            Assert.Equal(new object[] { 1, 1, 2, 16.0, 6000.0 }, new object[] { top.position, top.setOfMembersNo, top.noOfBars, top.diameter, top.xMax });
            ShearRebar shear = (ShearRebar)window.shearBars[1];
            Assert.Equal(new object[] { 2, 2, 9041.0, 200.0, 4 }, new object[] { shear.itemNo, shear.setOfMembersNo, shear.xMax, shear.spacing, shear.noOfSections });
            SetOfMembersProfile profile = (SetOfMembersProfile)window.setsOfMembersProfiles[1];
            Assert.Equal(new object[] { 2, "250*400" }, new object[] { profile.setOfMembersNo, profile.profile });
        }
    }
}
