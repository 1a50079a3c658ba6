// Stand-in for the maker's astrology engine: the calculation core (Calculator202x) and the chart call (ObralinDat).
// Low-precision positions (about a degree or better) from the published simplified orbital elements and
// Moon/Jupiter/Saturn perturbation terms (P. Schlyter), Meeus' sidereal time and true-node terms, Lahiri ayanamsha.
using System;
using HoroCalc202x;
using static HoroCalc202x.CalcManager;

namespace Calculator202x
{
    public class Calculator
    {
        public enum RahuMeanTrue { MeanNode, TrueNode }
        public enum AyanamshName { Lahiri }
        public enum LongitudeEastWest { East, West }
        public enum LatitudeNorthSouth { North, South }

        public class Calculation
        {
            readonly RahuMeanTrue node;
            internal double Jd;                      // Julian day (UT) of the moment
            internal double[] Lon = new double[10];  // sidereal longitudes in degrees, indexed by PlanetEnu

            public Calculation(BirthData birthData, RahuMeanTrue rahu, AyanamshName ayanamsha)
            {
                BirthDetails = birthData;
                node = rahu;
            }

            public BirthData BirthDetails { get; private set; }

            public void Calculate()
            {
                Jd = JulianDay(BirthDetails.GetBirthDate(), BirthDetails.GMTDiff);
                double d = Jd - 2451543.5;
                // Lahiri: about 23.85 deg at J2000, growing 50.29" a year
                double ayan = 23.85 + 50.29 / 3600 * (Jd - 2451545) / 365.25;

                double sunLon, rs;
                Sun(d, out sunLon, out rs);
                double xs = rs * Cos(sunLon), ys = rs * Sin(sunLon);
                double[] trop = new double[10];
                trop[(int)PlanetEnu.Sun] = sunLon;

                // Moon: its orbit around the Earth plus the main perturbations in longitude
                double nm = 125.1228 - 0.0529538083 * d, wm = 318.0634 + 0.1643573223 * d, mm = 115.3654 + 13.0649929509 * d;
                double ms = 356.0470 + 0.9856002585 * d, ws = 282.9404 + 4.70935E-5 * d;
                double x, y;
                Orbit(nm, 5.1454, wm, 60.2666, 0.054900, mm, out x, out y);
                double dd = mm + wm + nm - (ms + ws), f = mm + wm;
                trop[(int)PlanetEnu.Moon] = Atan2(y, x) - 1.274 * Sin(mm - 2 * dd) + 0.658 * Sin(2 * dd) - 0.186 * Sin(ms)
                    - 0.059 * Sin(2 * mm - 2 * dd) - 0.057 * Sin(mm - 2 * dd + ms) + 0.053 * Sin(mm + 2 * dd)
                    + 0.046 * Sin(2 * dd - ms) + 0.041 * Sin(mm - ms) - 0.035 * Sin(dd) - 0.031 * Sin(mm + ms)
                    - 0.015 * Sin(2 * f - 2 * dd) + 0.011 * Sin(mm - 4 * dd);

                // Rahu: mean node, or mean node plus the main periodic terms of the true node
                double rahu = nm;
                if (node == RahuMeanTrue.TrueNode)
                    rahu += -1.4979 * Sin(2 * (dd - f)) - 0.1500 * Sin(ms) - 0.1226 * Sin(2 * dd) + 0.1176 * Sin(2 * f) - 0.0801 * Sin(2 * (f - mm));
                trop[(int)PlanetEnu.Rahu] = rahu;
                trop[(int)PlanetEnu.Ketu] = rahu + 180;

                // planets: heliocentric orbit, Jupiter/Saturn great-inequality terms, then seen from the Earth
                double mj = Elements[3, 9] + Elements[3, 10] * d, msa = Elements[4, 9] + Elements[4, 10] * d;
                for (int p = 0; p < 5; p++)
                {
                    Orbit(Elements[p, 0] + Elements[p, 1] * d, Elements[p, 2] + Elements[p, 3] * d, Elements[p, 4] + Elements[p, 5] * d,
                        Elements[p, 6], Elements[p, 7] + Elements[p, 8] * d, Elements[p, 9] + Elements[p, 10] * d, out x, out y);
                    double dl = 0;
                    if (p == 3)
                        dl = -0.332 * Sin(2 * mj - 5 * msa - 67.6) - 0.056 * Sin(2 * mj - 2 * msa + 21) + 0.042 * Sin(3 * mj - 5 * msa + 21)
                            - 0.036 * Sin(mj - 2 * msa) + 0.022 * Cos(mj - msa) + 0.023 * Sin(2 * mj - 3 * msa + 52) - 0.016 * Sin(mj - 5 * msa - 69);
                    if (p == 4)
                        dl = 0.812 * Sin(2 * mj - 5 * msa - 67.6) - 0.229 * Cos(2 * mj - 4 * msa - 2) + 0.119 * Sin(mj - 2 * msa - 3)
                            + 0.046 * Sin(2 * mj - 6 * msa - 69) + 0.014 * Sin(mj - 3 * msa + 32);
                    double r = Math.Sqrt(x * x + y * y), lh = Atan2(y, x) + dl;
                    trop[(int)Planets[p]] = Atan2(r * Sin(lh) + ys, r * Cos(lh) + xs);
                }

                for (int i = 0; i < 9; i++)
                    Lon[i] = Norm(trop[i] - ayan);

                // ascendant from the local sidereal time, the obliquity and the latitude
                double ramc = Gmst(Jd) + (double)BirthDetails.Longitude, eps = Obliquity(Jd), lat = (double)BirthDetails.Latitude;
                Lon[(int)PlanetEnu.Ascendant] = Norm(Atan2(Cos(ramc), -(Sin(ramc) * Cos(eps) + Tan(lat) * Sin(eps))) - ayan);
            }
        }

        static readonly PlanetEnu[] Planets = { PlanetEnu.Mercury, PlanetEnu.Venus, PlanetEnu.Mars, PlanetEnu.Jupiter, PlanetEnu.Saturn };

        // N, dN/day, i, di/day, w, dw/day, a (AU), e, de/day, M, dM/day; d counted from 2000 Jan 0.0 UT
        static readonly double[,] Elements =
        {
            { 48.3313, 3.24587E-5, 7.0047, 5.00E-8, 29.1241, 1.01444E-5, 0.387098, 0.205635, 5.59E-10, 168.6562, 4.0923344368 },
            { 76.6799, 2.46590E-5, 3.3946, 2.75E-8, 54.8910, 1.38374E-5, 0.723330, 0.006773, -1.302E-9, 48.0052, 1.6021302244 },
            { 49.5574, 2.11081E-5, 1.8497, -1.78E-8, 286.5016, 2.92961E-5, 1.523688, 0.093405, 2.516E-9, 18.6021, 0.5240207766 },
            { 100.4542, 2.76854E-5, 1.3030, -1.557E-7, 273.8777, 1.64505E-5, 5.20256, 0.048498, 4.469E-9, 19.8950, 0.0830853001 },
            { 113.6634, 2.38980E-5, 2.4886, -1.081E-7, 339.3939, 2.97661E-5, 9.55475, 0.055546, -9.499E-9, 316.9670, 0.0334442282 },
        };

        // hh.mm (5.30 = 5 h 30 min, -3.30 = -3 h 30 min) to hours
        internal static double HoursFromHhMm(double v)
        {
            double a = Math.Abs(v), h = Math.Floor(a);
            return Math.Sign(v) * (h + Math.Round((a - h) * 100) / 60);
        }

        internal static double JulianDay(DateTime local, double gmtDiff)
        {
            return 2451545.0 + (local - new DateTime(2000, 1, 1, 12, 0, 0)).TotalDays - HoursFromHhMm(gmtDiff) / 24;
        }

        // Julian day (UT) of sunrise (dir -1) or sunset (dir 1) near the given Julian day, Sun's upper limb at -0.833 deg
        internal static double SunEvent(double jd, double lat, double lon, int dir)
        {
            for (int k = 0; k < 3; k++)
            {
                double lam, r;
                Sun(jd - 2451543.5, out lam, out r);
                double eps = Obliquity(jd);
                double ra = Atan2(Cos(eps) * Sin(lam), Cos(lam)), dec = Math.Asin(Sin(eps) * Sin(lam)) * Deg;
                double cosH = (Sin(-0.833) - Sin(lat) * Sin(dec)) / (Cos(lat) * Cos(dec));
                double h0 = dir * Math.Acos(Math.Max(-1, Math.Min(1, cosH))) * Deg;
                jd += (Norm(h0 - (Gmst(jd) + lon - ra) + 180) - 180) / 360.9856;
            }
            return jd;
        }

        static void Sun(double d, out double lon, out double r)
        {
            double w = 282.9404 + 4.70935E-5 * d, x, y;
            Orbit(0, 0, w, 1, 0.016709 - 1.151E-9 * d, 356.0470 + 0.9856002585 * d, out x, out y);
            lon = Norm(Atan2(y, x));
            r = Math.Sqrt(x * x + y * y);
        }

        // ecliptic x, y of a body from its orbital elements (angles in degrees)
        static void Orbit(double n, double i, double w, double a, double e, double m, out double x, out double y)
        {
            double ea = m + Deg * e * Sin(m) * (1 + e * Cos(m));
            for (int k = 0; k < 5; k++)
                ea -= (ea - Deg * e * Sin(ea) - m) / (1 - e * Cos(ea));
            double xv = a * (Cos(ea) - e), yv = a * Math.Sqrt(1 - e * e) * Sin(ea);
            double v = Atan2(yv, xv), r = Math.Sqrt(xv * xv + yv * yv);
            x = r * (Cos(n) * Cos(v + w) - Sin(n) * Sin(v + w) * Cos(i));
            y = r * (Sin(n) * Cos(v + w) + Cos(n) * Sin(v + w) * Cos(i));
        }

        static double Gmst(double jd)
        {
            return 280.46061837 + 360.98564736629 * (jd - 2451545);
        }

        static double Obliquity(double jd)
        {
            return 23.439291 - 0.0130042 * (jd - 2451545) / 36525;
        }

        const double Deg = 180 / Math.PI;
        static double Sin(double a) { return Math.Sin(a / Deg); }
        static double Cos(double a) { return Math.Cos(a / Deg); }
        static double Tan(double a) { return Math.Tan(a / Deg); }
        static double Atan2(double y, double x) { return Math.Atan2(y, x) * Deg; }

        internal static double Norm(double a)
        {
            a %= 360;
            if (a < 0)
                a += 360;
            return a >= 360 ? 0 : a;
        }
    }
}

namespace ObralinDat
{
    public static class AstroManager
    {
        public static PlanetsChart CalculatePlanets(DateTime date, double tzone, double longitude, Calculator202x.Calculator.LongitudeEastWest eastwest,
            double latitude, Calculator202x.Calculator.LatitudeNorthSouth northsouth, Calculator202x.Calculator.AyanamshName ayanamsha)
        {
            BirthData b = new BirthData();
            b.SetBirthDate(date);
            b.GMTDiff = tzone;
            b.SetLongitude((decimal)(eastwest == Calculator202x.Calculator.LongitudeEastWest.East ? longitude : -longitude));
            b.SetLatitude((decimal)(northsouth == Calculator202x.Calculator.LatitudeNorthSouth.North ? latitude : -latitude));
            Calculator202x.Calculator.Calculation c = new Calculator202x.Calculator.Calculation(b, Calculator202x.Calculator.RahuMeanTrue.TrueNode, ayanamsha);
            c.Calculate();
            return new PlanetsChart(SignOf(c.Lon[(int)PlanetEnu.Ascendant]));
        }
    }

    // whole-sign chart: the ascendant's sign is the first house
    public class PlanetsChart
    {
        internal PlanetsChart(Sign sign)
        {
            Sign = sign;
        }

        public Sign Sign { get; private set; }

        // the nth sign, counting 'from' as the first
        public Sign GetSignCountingFromSign(Sign from, int n)
        {
            return (Sign)((((int)from - 2 + n) % 12 + 12) % 12 + 1);
        }

        public Sign GetHouseSign(House house)
        {
            return GetSignCountingFromSign(Sign, (int)house);
        }
    }
}
