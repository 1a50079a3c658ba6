// Stand-in for the maker's astrology engine: Vimshottari dasha periods.
using System;
using System.Collections.Generic;
using static HoroCalc202x.CalcManager;

namespace HoroCalc202x.Dashas
{
    public class Vimshottari
    {
        // how many levels Compute builds: maha, antar, pratyantar, sookshma
        public enum YearOpt { Maha = 1, Antar, Pratyantar, Sookshma }

        public class Element
        {
            public DateTime End;
            public List<Element> Child = new List<Element>();
            public PlanetEnu Lord;
        }

        static readonly PlanetEnu[] Lords = { PlanetEnu.Ketu, PlanetEnu.Venus, PlanetEnu.Sun, PlanetEnu.Moon, PlanetEnu.Mars, PlanetEnu.Rahu, PlanetEnu.Jupiter, PlanetEnu.Saturn, PlanetEnu.Mercury };
        static readonly int[] Years = { 7, 20, 6, 10, 7, 18, 16, 19, 17 };
        const double YearDays = 365.25;

        readonly BasicAstroFactors basics;
        readonly int levels;

        public Vimshottari(BasicAstroFactors basics, YearOpt levels)
        {
            this.basics = basics;
            this.levels = (int)levels;
        }

        // mahadashas from the Moon's nakshatra at birth to 120 years after birth; the first one started before birth
        // by the part of its length that the Moon has already crossed of its nakshatra
        public List<Element> Compute()
        {
            double pos = basics.CalcBase.Lon[(int)PlanetEnu.Moon] / NakSpan;
            int lord = (int)pos % 9;
            DateTime birth = basics.CalcBase.BirthDetails.GetBirthDate();
            DateTime start = birth.AddDays(-(pos - Math.Floor(pos)) * Years[lord] * YearDays);
            DateTime until = birth.AddDays(120 * YearDays);
            List<Element> res = new List<Element>();
            for (; start < until; lord = (lord + 1) % 9)
            {
                Element e = Build(lord, start, Years[lord] * YearDays, 1);
                res.Add(e);
                start = e.End;
            }
            return res;
        }

        // a period and its sub-periods, which start with its own lord and take lengths in proportion to their years
        Element Build(int lord, DateTime start, double days, int level)
        {
            Element e = new Element { Lord = Lords[lord], End = start.AddDays(days) };
            if (level < levels)
            {
                for (int i = 0; i < 9; i++)
                {
                    int sub = (lord + i) % 9;
                    Element c = Build(sub, start, days * Years[sub] / 120, level + 1);
                    e.Child.Add(c);
                    start = c.End;
                }
            }
            return e;
        }
    }
}
