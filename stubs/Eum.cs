// Stand-in for DHI's MIKE Zero libraries (DHI.Generic.MikeZero EUM part): not DHI's code.
// Only the units and items that the tool, its tests and tries use, each with its own factor to its base unit.
using DHI.Generic.MikeZero.EUM;

namespace DHI.Generic.MikeZero
{
    public enum eumItem { eumIItemUndefined, eumIGridCodes, eumIWaterDepth, eumIRainfall }

    public enum eumUnit { eumUUnitUndefined, eumUintCode, eumUsecond, eumUminute, eumUhour, eumUday, eumUmeter, eumUmillimeter }

    public class eumQuantity
    {
        public eumQuantity(eumItem item, eumUnit unit)
        {
            Item = item;
            Unit = unit;
        }
        public eumItem Item { get; private set; }
        public eumUnit Unit { get; private set; }
        public string ItemDescription { get { return EumTable.ItemDescriptions[(int)Item]; } }
        public string UnitAbbreviation { get { return EumTable.UnitAbbreviations[(int)Unit]; } }
        public string UnitDescription { get { return EumTable.UnitDescriptions[(int)Unit]; } }
        public static eumQuantity UnDefined { get { return new eumQuantity(eumItem.eumIItemUndefined, eumUnit.eumUUnitUndefined); } }
    }

    public static class eumUtil
    {
        // Value in the base unit of its kind: seconds for time, metres for length; undefined units 1
        public static double ConvertToBase(eumUnit unit, double value)
        {
            return value * EumTable.ToBase[(int)unit];
        }
    }
}

namespace DHI.Generic.MikeZero.EUM
{
    // Descriptions and factors, in the order of eumItem and eumUnit
    internal static class EumTable
    {
        internal static readonly string[] ItemDescriptions = { "Undefined", "Grid Codes", "Water Depth", "Rainfall" };
        internal static readonly string[] UnitAbbreviations = { "()", "integer", "sec", "min", "hour", "day", "m", "mm" };
        internal static readonly string[] UnitDescriptions = { "undefined", "Integer", "second", "minute", "hour", "day", "meter", "millimeter" };
        internal static readonly double[] ToBase = { 1, 1, 1, 60, 3600, 86400, 1, 0.001 };
    }
}
