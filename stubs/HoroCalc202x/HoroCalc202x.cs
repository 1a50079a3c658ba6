// Stand-in for the maker's astrology engine: persons, the panchang factors, taras and muhurtha yogas.
using System;
using System.Linq;
using Calculator202x;

namespace HoroCalc202x
{
    public class Person
    {
        public BirthData BirthData { get; private set; } = new BirthData();
    }

    public class BirthData
    {
        DateTime date;
        internal decimal Latitude, Longitude;

        // local clock time of the moment
        public void SetBirthDate(DateTime localTime)
        {
            date = localTime;
        }

        public DateTime GetBirthDate()
        {
            return date;
        }

        // degrees, north positive
        public void SetLatitude(decimal latitude)
        {
            Latitude = latitude;
        }

        // degrees, east positive
        public void SetLongitude(decimal longitude)
        {
            Longitude = longitude;
        }

        // offset from GMT in hh.mm form: 5.30 is 5 h 30 min east of GMT, -3.30 is 3 h 30 min west
        public double GMTDiff { get; set; }
    }

    public class CalcManager
    {
        public enum Sign { Aries = 1, Taurus, Gemini, Cancer, Leo, Virgo, Libra, Scorpio, Sagittarius, Capricorn, Aquarius, Pisces }
        public enum PlanetEnu { Sun, Moon, Mars, Mercury, Jupiter, Venus, Saturn, Rahu, Ketu, Ascendant }
        public enum House { First = 1, Second, Third, Fourth, Fifth, Sixth, Seventh, Eighth, Ninth, Tenth, Eleventh, Twelveth }
        public enum Hora { Sun, Moon, Mars, Mercury, Jupiter, Venus, Saturn }
        // in the order of their lords Sun, Venus, Mercury, Moon, Saturn, Jupiter, Mars; Uttik is the one also called Char/Chal
        public enum Chogadia { Udveg, Uttik, Labh, Amrit, Kaal, Shubh, Rog }
        public enum Karan { Bava, Balava, Kaulava, Taitila, Gara, Vanija, Vishti, Shakuna, Chatushpad, Naga, Kintughna }
        // the 27 yogas from Sun + Moon; Yamaghanta is the weekday-nakshatra yoga, which the Yoga property never gives
        public enum YogaSS
        {
            Vishkumbha, Priti, Ayushman, Saubhagya, Shobhana, Atiganda, Sukarma, Dhriti, Shula, Ganda, Vriddhi, Dhruva, Vyaghata, Harshana,
            Vajra, Siddhi, Vyatipata, Variyana, Parigha, Shiva, Siddha, Sadhya, Shubha, Shukla, Brahma, Indra, Vaidhriti, Yamaghanta
        }
        // the ninth tara (Parama Mitra) is returned as Parama; MaxMitra is another name for it and is never returned
        public enum Tara { Janma = 1, Sampat, Vipat, Kshema, Pratyak, Sadhaka, Vadha, Mitra, Parama, MaxMitra }

        internal const double NakSpan = 360.0 / 27;

        internal static Sign SignOf(double longitude)
        {
            return (Sign)((int)(longitude / 30) + 1);
        }

        public class BasicAstroFactors
        {
            // hora and chogadia lords in Chaldean order
            static readonly PlanetEnu[] Chaldean = { PlanetEnu.Sun, PlanetEnu.Venus, PlanetEnu.Mercury, PlanetEnu.Moon, PlanetEnu.Saturn, PlanetEnu.Jupiter, PlanetEnu.Mars };
            // eighth part of daytime that is Rahukaal, Sunday first
            static readonly int[] RahuPart = { 8, 2, 7, 5, 6, 4, 3 };
            // sign whose lordship counts: the moolatrikona sign for the lords of two signs,
            // Aquarius for Rahu and Scorpio for Ketu (their usual co-lordships)
            static readonly Sign[] Owned = { Sign.Leo, Sign.Cancer, Sign.Aries, Sign.Virgo, Sign.Sagittarius, Sign.Libra, Sign.Aquarius, Sign.Aquarius, Sign.Scorpio };

            internal int Vara;      // weekday from sunrise to sunrise, Sunday = 0
            readonly bool isDay;
            readonly double start, end;  // Julian days of the day or night holding the moment

            public BasicAstroFactors(Calculator.Calculation calc)
            {
                CalcBase = calc;
                double[] l = calc.Lon;
                Nakshatra = (int)(l[(int)PlanetEnu.Moon] / NakSpan) + 1;
                double elong = Calculator.Norm(l[(int)PlanetEnu.Moon] - l[(int)PlanetEnu.Sun]);
                TithiNum = (int)(elong / 12) + 1;
                Yoga = (YogaSS)(int)(Calculator.Norm(l[(int)PlanetEnu.Sun] + l[(int)PlanetEnu.Moon]) / NakSpan);
                // half-tithis: Kintughna first, 8 rounds of the 7 moving karanas, then Shakuna, Chatushpad, Naga
                int half = (int)(elong / 6);
                Karan = half == 0 ? Karan.Kintughna : half > 56 ? (Karan)(half - 50) : (Karan)((half - 1) % 7);

                double lat = (double)calc.BirthDetails.Latitude, lon = (double)calc.BirthDetails.Longitude;
                DateTime day = calc.BirthDetails.GetBirthDate().Date;
                double noon = Calculator.JulianDay(day.AddHours(12), 0) - lon / 360;
                double rise = Calculator.SunEvent(noon, lat, lon, -1), set = Calculator.SunEvent(noon, lat, lon, 1);
                Vara = (int)day.DayOfWeek;
                isDay = calc.Jd >= rise && calc.Jd < set;
                if (calc.Jd < rise)
                {
                    Vara = (Vara + 6) % 7;
                    start = Calculator.SunEvent(noon - 1, lat, lon, 1);
                    end = rise;
                }
                else if (isDay)
                {
                    start = rise;
                    end = set;
                }
                else
                {
                    start = set;
                    end = Calculator.SunEvent(noon + 1, lat, lon, -1);
                }
            }

            public Calculator.Calculation CalcBase { get; private set; }
            public int Nakshatra { get; private set; }
            public int TithiNum { get; private set; }
            public YogaSS Yoga { get; private set; }
            public Karan Karan { get; private set; }

            public Sign GetPlanetSign(PlanetEnu planet)
            {
                return SignOf(CalcBase.Lon[(int)planet]);
            }

            // hora: 1/12 of day or night, the first of the day ruled by the weekday lord, then in Chaldean order
            public Hora GetHora()
            {
                int k = Part(12) + (isDay ? 0 : 12);
                return (Hora)(int)Chaldean[(Array.IndexOf(Chaldean, (PlanetEnu)Vara) + k) % 7];
            }

            // chogadia: 1/8 of day or night; the day starts with the weekday lord's, the night with the lord of the
            // fifth weekday's and steps back two places each time
            public Chogadia GetChogadia()
            {
                if (isDay)
                    return (Chogadia)((Array.IndexOf(Chaldean, (PlanetEnu)Vara) + Part(8)) % 7);
                return (Chogadia)((Array.IndexOf(Chaldean, (PlanetEnu)((Vara + 4) % 7)) + 5 * Part(8)) % 7);
            }

            public bool IsBirthInRahukaal()
            {
                return isDay && Part(8) + 1 == RahuPart[Vara];
            }

            // house (counted from the ascendant's sign) of the sign the planet rules; the ascendant itself gives the first
            public House GetDefaultHouseLordshipForPlanet(PlanetEnu planet, Sign ascendantSign)
            {
                Sign owned = planet == PlanetEnu.Ascendant ? ascendantSign : Owned[(int)planet];
                return (House)(((int)owned - (int)ascendantSign + 12) % 12 + 1);
            }

            // which of n equal parts of the day or night holds the moment, from 0
            int Part(int n)
            {
                return Math.Min(n - 1, (int)((CalcBase.Jd - start) / (end - start) * n));
            }
        }
    }

    public static class Functions
    {
        // count from the birth star to the current star (the birth star is 1), in rounds of 9
        public static CalcManager.Tara GetTara(int birthNakshatra, int currentNakshatra)
        {
            int count = ((currentNakshatra - birthNakshatra) % 27 + 27) % 27;
            return (CalcManager.Tara)(count % 9 + 1);
        }
    }

    public static class Muhurtha
    {
        public class MuhurthaYogas
        {
            // nakshatras (Ashwini = 1) by weekday, Sunday first
            static readonly int[][] Sarvarth =
            {
                new[] { 1, 8, 12, 13, 19, 21, 26 }, new[] { 4, 5, 8, 17, 22 }, new[] { 1, 3, 9, 26 }, new[] { 3, 4, 5, 13, 17 },
                new[] { 1, 7, 8, 17, 27 }, new[] { 1, 7, 17, 22, 27 }, new[] { 4, 15, 22 }
            };
            static readonly int[] Amrit = { 13, 5, 1, 17, 8, 27, 4 };
            static readonly int[] RaviCounts = { 4, 6, 9, 10, 13, 20 };

            public MuhurthaYogas(CalcManager.BasicAstroFactors f)
            {
                int v = f.Vara, n = f.Nakshatra, tithi = (f.TithiNum - 1) % 15 + 1;
                SarvarthSiddhi = Sarvarth[v].Contains(n);
                AmritSiddhi = Amrit[v] == n;
                // Moon's nakshatra counted from the Sun's (the Sun's is 1)
                int sunNak = (int)(f.CalcBase.Lon[(int)CalcManager.PlanetEnu.Sun] / CalcManager.NakSpan) + 1;
                Ravi = RaviCounts.Contains((n - sunNak + 27) % 27 + 1);
                // Bhadra tithi (2, 7, 12) on Sunday, Tuesday or Saturday, with a two- or three-footed nakshatra
                bool pushkar = (tithi == 2 || tithi == 7 || tithi == 12) && (v == 0 || v == 2 || v == 6);
                DwiPushkar = pushkar && (n == 5 || n == 14 || n == 23);
                TriPushkar = pushkar && new[] { 3, 7, 12, 16, 21, 25 }.Contains(n);
            }

            public bool SarvarthSiddhi { get; private set; }
            public bool AmritSiddhi { get; private set; }
            public bool Ravi { get; private set; }
            public bool DwiPushkar { get; private set; }
            public bool TriPushkar { get; private set; }
        }
    }
}
