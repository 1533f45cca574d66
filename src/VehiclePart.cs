/*
 * A part described by a vehicle level and a part code, both set only in the constructors. Equal
 * compares the two fields, and path builds a resource path from their enum names, such as
 * "VehicleParts/{partCode}/{partLevel}".
 */
using UnityEngine;

public class VehiclePart {

    public VehiclePart(Enums.VehicleLevel Level, Enums.VehiclePart PartCode)
    {
        partLevel = Level;
        partCode = PartCode;
    }
    public VehiclePart(int Level, int PartCode)
    {
        // The int arguments are cast through byte, so only the low eight bits are kept. For
        // example, 257 becomes 1 before the enum cast.
        partLevel = (Enums.VehicleLevel)(byte)Level;
        partCode = (Enums.VehiclePart)(byte)PartCode;
    }
    public Enums.VehicleLevel partLevel {
        get;
        private set;
    }
    public Enums.VehiclePart partCode {
        get;
        private set;
    }
    public bool Equal(VehiclePart part)
    {
        // A null argument counts as not equal rather than throwing.
        if (part == null)
            return false;
        if (part.partLevel != partLevel)
            return false;
        if (part.partCode != partCode)
            return false;
        return true;
    }
    public string path{
        get{
            return "VehicleParts/"+partCode.ToString()+"/"+partLevel.ToString();
        }
    }
    
}
