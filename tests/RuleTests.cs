/*
 * Checks ReadFile's static parsing helpers with literal text and no workbook. The inputs carry no
 * spaces because the row readers strip spaces from cells before these helpers see them.
 */
using System;
using System.Collections;
using CS_TeklaStructures_RFEM_Link;
using Xunit;

namespace Tests
{
    public class RuleTests
    {
        [Fact]
        public void ParseMaterialKeepsTheNameBeforeTheSplit()
        {
            string material = "";
            // Only the part before "|" is kept.
            ReadFile.ParseMaterial("ConcreteC30/37|DINEN1992-1-1:2004/AC:2010", ref material);
            Assert.Equal("ConcreteC30/37", material);

            // Without a split the caller's wrong-format warning is shown
            Assert.ThrowsAny<ArgumentException>(() => ReadFile.ParseMaterial("ConcreteC30/37", ref material));
        }

        [Fact]
        public void HeadLineRowGivesSetNumberAndSwitchedProfile()
        {
            int setNo = 1;
            ArrayList profiles = new ArrayList();

            // The set number 12 is read between the marker and the first "*", and the rectangular
            // profile 500*300 is stored with its sides swapped as 300*500.
            Assert.True(ReadFile.IsLongRebarHeadLineRow("SetofmembersNo.12*Profile:500*300", ref setNo, ref profiles));
            // A cell without the marker returns false, leaves setNo at 12 and adds nothing, which
            // the Single check below confirms.
            Assert.False(ReadFile.IsLongRebarHeadLineRow("3", ref setNo, ref profiles));

            Assert.Equal(12, setNo);
            SetOfMembersProfile profile = (SetOfMembersProfile)Assert.Single(profiles);
            Assert.Equal(new object[] { 12, "300*500" }, new object[] { profile.setOfMembersNo, profile.profile });
            // A profile name that is not of the form side*side is returned unchanged.
            Assert.Equal("HEA300", ReadFile.SwitchSidesIfRectangle("HEA300"));
        }

        [Fact]
        public void GetRebarPositionTellsBottomTopAndNeither()
        {
            Assert.Equal(0, ReadFile.GetRebarPosition("+z(bottom)"));
            Assert.Equal(1, ReadFile.GetRebarPosition("-z(top)"));
            // Text with neither "bottom" nor "top" gives -1.
            Assert.Equal(-1, ReadFile.GetRebarPosition("+z"));
        }

        [Fact]
        public void ParsePositionsStringGivesZeroBasedPositions()
        {
            ArrayList positions = new ArrayList();
            Assert.True(ReadFile.ParsePositionsString("1,3,7", positions));
            Assert.Equal(new ArrayList { 0, 2, 6 }, positions);

            positions.Clear();
            // A trailing comma makes the result false, but the numbers parsed before it stay in
            // the list.
            Assert.False(ReadFile.ParsePositionsString("1,2,", positions));
            Assert.Equal(new ArrayList { 0, 1 }, positions);
        }

        [Fact]
        public void SheetLookupWithNoMatchPointsPastTheLastSheet()
        {
            ArrayList names = new ArrayList { "1.17 Members", "1.21 Sets of Members" };

            // The index is 1-based, and the first name that contains the text wins.
            Assert.Equal(2, ReadFile.GetSheetIndexFromList("Sets of Members", names));
            // With no match, the index is Count + 1, which is one past the last sheet.
            Assert.Equal(3, ReadFile.GetSheetIndexFromList("Nodes", names));
            // With no match, the search text itself is returned as the name.
            Assert.Equal("Nodes", ReadFile.GetSheetNameFromList("Nodes", names));
        }

        [Fact]
        public void GetDoubleFromStringTakesACommaAsDecimalMark()
        {
            Assert.Equal(6.5, ReadFile.GetDoubleFromString("6,5"));
            // A cell that is no number gives the wrong-format warning
            Assert.Throws<FormatException>(() => ReadFile.GetDoubleFromString("6m"));
        }
    }
}
