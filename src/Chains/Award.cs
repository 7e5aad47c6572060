/*
 * Holds one award's progress counters and point value, and loads its display XML from the shared
 * document under the awards element by key. UpdatePercentage turns CurrentNum over RequireNum into
 * a whole percent.
 */
using System;
using System.Xml.Linq;

namespace Chains
{
    public class Award
    {
        public String Name;
        public bool Completed;

        // Only used when an award requires doing something
        // multiple times (ex.: Reshuffle X times)
        public int RequireNum = 1;
        public int CurrentNum;
        public int AP;

        public int PercentComplete;
        public int PercentUpdated;
        public XElement XmlData;

        public Award(String AName, int ARequire, int AAP, String XmlAwardsString)
        {
            Name = AName;
            RequireNum = ARequire;
            AP = AAP;
            PercentUpdated = 0;
            PercentComplete = 0;
            XmlData = Chains.Xml.Element("awards").Element(XmlAwardsString);
        }

        public void UpdatePercentage()
        {
            // Float division keeps the fraction before scaling, so 7 of 20 gives 0.35 and then 35.
            // The int cast truncates, so 2 of 3 gives 66.
            PercentComplete = (int)((float)CurrentNum / RequireNum * 100);
        }

    }
}
