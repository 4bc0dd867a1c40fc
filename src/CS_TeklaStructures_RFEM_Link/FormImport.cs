/*
 * Plain data records for an import between Tekla Structures and RFEM: member geometry rows,
 * material and member sheet rows, named sets of members, longitudinal and shear rebar entries, and
 * a profile per set of members. Each type holds only public fields and a parameterless constructor
 * that assigns defaults, so no call order is required. The rebar records can point back to a Tekla
 * Beam through their father field, and refer to a set of members by number.
 */
using System.Collections;
using System.Windows.Forms;
using Tekla.Structures.Model;
using Tekla.Structures.Geometry3d;
using Tekla.Structures;

namespace CS_TeklaStructures_RFEM_Link {
    /// <summary>
    /// One imported member: a profile name plus start, end and rotation points. The constructor
    /// creates a fresh Point for each, so the fields are never null and rows never share Point
    /// objects.
    /// </summary>
    public class ImportFileRow {
        public string profile;
        public Point startPoint;
        public Point endPoint;
        public Point rotationPointZ;

        public ImportFileRow ()
        {
            this.startPoint = new Point ();
            this.endPoint = new Point ();
            this.rotationPointZ = new Point ();
            this.profile = "";
        }
    }

    /// <summary>
    /// Material properties as numbers; every numeric field starts at 0 and every text field starts
    /// empty, so an unfilled row is distinguishable only by these zero values.
    /// </summary>
    public class MaterialSheetRow {
        public string material;
        public string materialModel;
        public string comment;
        public double modulusOfElast;
        public double shearModulus;
        public double poisonsRatio;
        public double specificWeight;
        public double coeffOfTheExp;
        public double partialFactorMaterial;

        public MaterialSheetRow()
        {
            this.material = "";
            this.materialModel = "";
            this.comment = "";
            this.modulusOfElast = 0;
            this.shearModulus = 0;
            this.poisonsRatio = 0;
            this.specificWeight = 0;
            this.coeffOfTheExp = 0;
            this.partialFactorMaterial = 0;
        }
    }

    public class MemberSheetRow {
        public string rotationType;
        public double rotationBeta;
        public string memberType;
        public int lineNo;
        public int crossSectionStartNo;
        public int crossSectionEndNo;
        public int releaseStartNo;
        public int releaseEndNo;
        public int eccentrNo;
        public int divisionNo;
        public string comment;

        public MemberSheetRow()
        {
            this.rotationType = "";
            this.memberType = "";
            this.comment = "";
            this.rotationBeta = 0;
            // lineNo defaults to 1, while every other number in this row starts at 0.
            this.lineNo = 1;
            this.crossSectionStartNo = 0;
            this.crossSectionEndNo = 0;
            this.releaseStartNo = 0;
            this.releaseEndNo = 0;
            this.eccentrNo = 0;
            this.divisionNo = 0;
        }
    }

    public class SetsOfMembers {
        public string description;
        public string type;
        /// <summary>
        /// The ArrayList is untyped, so whatever is added is stored as object and must be cast when
        /// read back.
        /// </summary>
        public ArrayList positionsOfMembers;

        public SetsOfMembers()
        {
            this.description = "";
            this.type = "";
            this.positionsOfMembers = new ArrayList ();
        }
    }
    
    public class LongitudalRebar {
        public int position;
        public int noOfBars;
        public int setOfMembersNo;
        public double xMin;
        public double xMax;
        public double yMin;
        public double yMax;
        public double diameter;
        public double coverThicknes;
        /// <summary>
        /// Stays null until a Beam is assigned; any code reading it must handle the null case.
        /// </summary>
        public Beam father;

        public LongitudalRebar ()
        {
            this.position = 0;
            this.noOfBars = 0;
            this.setOfMembersNo = 0;
            this.xMin = 0;
            this.xMax = 0;
            this.yMin = 0;
            this.yMax = 0;
            this.diameter = 0;
            this.coverThicknes = 0;
            this.father = null;
        }
    }
    
    public class ShearRebar {
        public int position;
        public int noOfBars;
        public int setOfMembersNo;
        public int noOfSections;
        public int itemNo;
        public double xMin;
        public double xMax;
        public double diameter;
        public double coverThicknes;
        public double spacing;
        public Beam father;

        public ShearRebar ()
        {
            this.itemNo = 0;
            // Unlike LongitudalRebar, a new shear rebar starts with 2 sections and a cover of 30
            // instead of 0.
            this.noOfSections = 2;
            this.spacing = 0;
            this.noOfBars = 0;
            this.setOfMembersNo = 0;
            this.xMin = 0;
            this.xMax = 0;
            this.diameter = 0;
            this.coverThicknes = 30;
            this.father = null;
        }
    }

    public class SetOfMembersProfile {
        public int setOfMembersNo;
        public string profile;

        public SetOfMembersProfile ()
        {
            this.setOfMembersNo = 0;
            // A new set starts with this fixed profile string rather than an empty one, so it
            // always has a usable profile.
            this.profile = "II 500-300-20-15";
        }
    }
}
