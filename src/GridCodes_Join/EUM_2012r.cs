using System;

namespace EvnoMex
{
    public class EUM_2012r
    {
        // Score (case-insensitive): +1 itemName contains name, +2 itemName or itemDescription
        // contains groupName, +1 unitAbbreviation equals valueType; empty criteria are skipped
        public static int ScoreItems(string itemName, string itemDescription, string unitAbbreviation,
            string name, string groupName, string valueType)
        {
            StringComparison ic = StringComparison.OrdinalIgnoreCase;
            int Out = 0;
            // The highest score is 4. A null itemName throws when name is not empty. For example,
            // name "rain" matches itemName "Rainfall" for +1.
            if (!string.IsNullOrEmpty(name) && itemName.IndexOf(name, ic) >= 0) Out += 1;
            if (!string.IsNullOrEmpty(groupName) && (itemName.IndexOf(groupName, ic) >= 0 || itemDescription.IndexOf(groupName, ic) >= 0)) Out += 2;
            if (!string.IsNullOrEmpty(valueType) && string.Equals(unitAbbreviation, valueType, ic)) Out += 1;
            return Out;
        }
    }
}
