/*
 * Rates how favourable a moment is for a person by combining Vedic astrology factors, and also
 * offers helpers for lucky numbers, colours and date parsing. GetScore builds a natal chart and a
 * chart for the moment being rated, both with Lahiri ayanamsha and the true node. It hands the two
 * BasicAstroFactors objects to private scorers, each of which maps one factor to a value from 0 to
 * 100. The planet transit scorers all use GetTransitCounting to count signs from the natal Moon.
 * GetLuckyNum returns comma-separated sign numbers that GetLuckyColor can translate through
 * SignColors, and the ParseDateSpecial overloads turn "d MMM yyyy" text plus hour:minute into a
 * DateTime.
 */
using GarlaLix;
using HoroCalc202x;
using System.Linq;
using System;
using System.Collections.Generic;
using System.Globalization;
using HoroCalc202x.Dashas;
using static HoroCalc202x.Dashas.Vimshottari;
using static HoroCalc202x.CalcManager;

namespace Branovex.Models
{
    /// <summary>
    /// Every method here is static, and SignColors is the only shared state, so calls need no
    /// particular order.
    /// </summary>
    public class Mobluck
    {

        /// <summary>
        /// Returns null when bperson is null. Otherwise it returns a tuple of three things: a list
        /// of four dictionaries (transit factors, panchang factors, negative factors, special
        /// yogas), the overall luck percentage, and the advice text for that percentage's band.
        /// curtime, lati, longi and utcdiff describe the moment and place being judged, not the
        /// birth.
        /// </summary>
        public static Tuple<List<Dictionary<string, LuckData>>, int, string> GetScore(DateTime curtime, decimal lati, decimal longi, decimal utcdiff, Person bperson)
        {
            Dictionary<string, LuckData> scores = new Dictionary<string, LuckData>();
            Dictionary<string, LuckData> luckysome = new Dictionary<string, LuckData>();
            Dictionary<string, LuckData> neg = new Dictionary<string, LuckData>();
            Dictionary<string, LuckData> stars = new Dictionary<string, LuckData>();

            List<Dictionary<string, LuckData>> allscores = new List<Dictionary<string, LuckData>>();


            if (bperson != null)
            {
                // The natal chart is computed first, because every transit and dasha scorer
                // compares against it.
                Calculator202x.Calculator.Calculation calcc = new Calculator202x.Calculator.Calculation(bperson.BirthData, Calculator202x.Calculator.RahuMeanTrue.TrueNode, Calculator202x.Calculator.AyanamshName.Lahiri);
                calcc.Calculate();
                CalcManager.BasicAstroFactors bbasics = new CalcManager.BasicAstroFactors(calcc);

                // The rated moment is modelled as a second Person, so the same calculator can
                // produce its chart with identical settings.
                Person cp = new Person();
                cp.BirthData.SetBirthDate(curtime);
                cp.BirthData.SetLatitude(lati);
                cp.BirthData.SetLongitude(longi);
                cp.BirthData.GMTDiff = (double)utcdiff;

                Calculator202x.Calculator.Calculation cal = new Calculator202x.Calculator.Calculation(cp.BirthData, Calculator202x.Calculator.RahuMeanTrue.TrueNode, Calculator202x.Calculator.AyanamshName.Lahiri);
                cal.Calculate();

                CalcManager.BasicAstroFactors curbasics = new CalcManager.BasicAstroFactors(cal);

                // These seven scorers compare the natal chart with the current one, so their
                // results differ from person to person. Each returns a value between 0 and 100.
                scores.Add("moon", new LuckData() { Score = GetScoreMoon(bbasics, curbasics), Name = "Moon's Transit" });
                scores.Add("tara", new LuckData() { Score = GetTaraScore(bbasics, curbasics), Name = "Tara Strength" });
                scores.Add("sookshma", new LuckData() { Score = GetSookshmaDasha(bbasics, curbasics), Name = "Running Dasha" });
                scores.Add("juptrans", new LuckData() { Score = GetJupTransit(bbasics, curbasics), Name = "Jupiter's Transit" });
                scores.Add("sattrans", new LuckData() { Score = GetSatTransit(bbasics, curbasics), Name = "Saturn's Transit" });
                scores.Add("marstrans", new LuckData() { Score = GetMarsTransit(bbasics, curbasics), Name = "Mars's Transit" });
                scores.Add("merctrans", new LuckData() { Score = GetMercTrans(bbasics, curbasics), Name = "Mercury's Transit" });



                // These six depend only on the current chart, so they are the same for everyone at
                // the same time and place.
                luckysome.Add("dayscore", new LuckData() { Score = GetDay(curbasics), Name = "Weekday" });
                luckysome.Add("tithiscore", new LuckData() { Score = GetTithi(curbasics), Name = "Tithi" });
                luckysome.Add("karan", new LuckData() { Score = GetKaran(curbasics), Name = "Karan" });
                luckysome.Add("yoga", new LuckData() { Score = GetYoga(curbasics), Name = "Yoga" });
                luckysome.Add("chogadia", new LuckData() { Score = GetChogadia(curbasics), Name = "Chogadia" });
                luckysome.Add("hora", new LuckData() { Score = GetHora(curbasics), Name = "Hora" });


                // For each negative factor, 100 means present and 0 means absent. They are
                // subtracted with extra weight in the total below.
                neg.Add("rahukaal", new LuckData() { Score = GetRahuKaal(curbasics), Name = "Rahukaal" });
                neg.Add("bhadra", new LuckData() { Score = GetBhadra(curbasics), Name = "Bhadra" });
                neg.Add("panchak", new LuckData() { Score = GetPanchak(curbasics), Name = "Panchak" });


                // A special yoga is added only when it is present, so this dictionary can be
                // empty. Each one that is present is worth 100.
                Muhurtha.MuhurthaYogas my = new Muhurtha.MuhurthaYogas(curbasics);
                if (my.SarvarthSiddhi)
                    stars.Add("sarvarth", new LuckData() { Score = 100, Name = "Sarvarth Siddhi Yoga" });
                if (my.AmritSiddhi)
                    stars.Add("amritsiddhi", new LuckData() { Score = 100, Name = "Amrit Siddhi Yoga" });
                if (my.Ravi)
                    stars.Add("raviyoga", new LuckData() { Score = 100, Name = "Ravi Yoga" });
                if (my.DwiPushkar)
                    stars.Add("dwipushkar", new LuckData() { Score = 100, Name = "Dwipushkar Yoga" });
                if (my.TriPushkar)
                    stars.Add("tripushkar", new LuckData() { Score = 100, Name = "Tripushkar Yoga" });


                // The groups are added in a fixed order, so the position in the list identifies
                // each group: 0 is transits, 1 is panchang, 2 is negatives and 3 is special yogas.
                allscores.Add(scores);
                allscores.Add(luckysome);
                allscores.Add(neg);
                allscores.Add(stars);


                // The weighting works like this: positive factors count once, each negative factor
                // costs 1.5 times its score, and each special yoga adds twice its score.
                decimal totalscore = 0;
                foreach (KeyValuePair<string, LuckData> ls in scores)
                {
                    totalscore += ls.Value.Score;
                }
                foreach (KeyValuePair<string, LuckData> ls in luckysome)
                {
                    totalscore += ls.Value.Score;
                }
                foreach (KeyValuePair<string, LuckData> ls in neg)
                {
                    totalscore -= ls.Value.Score * (decimal)1.5;
                }
                foreach (KeyValuePair<string, LuckData> ls in stars)
                {
                    totalscore += ls.Value.Score * 2;
                }

                // Only the 13 positive entries (7 plus 6) form the denominator, giving 1300.
                // Negatives and special yogas move the total without changing the denominator. For
                // example, transits summing to 500 and panchang to 450, with Bhadra and Panchak
                // both present (minus 300) and one special yoga (plus 200), give 850/1300 =
                // 0.6538, which the int cast truncates to 65.
                decimal totalweights = (scores.Count + luckysome.Count) * 100;
                int lukscore = (int)((totalscore / totalweights) * 100);
                // Special yogas can push the ratio above 100, so the score is capped at 100. There
                // is no lower bound, so heavy negatives can produce a negative score, which falls
                // into the last band.
                if (lukscore > 100)
                    lukscore = 100;

                // The bands are contiguous and do not overlap, so exactly one note is chosen for
                // any integer score: 90 and above, 75–89, 60–74, 50–59, 40–49, 30–39, and below
                // 30.
                string note = "";
                if (lukscore >= 90)
                {
                    note = "This is a very lucky time for you. The panchang has yogas that will support the strong yogas in your kundli. Fortune is favoring you right now. Take decisive action and there are strong chances of reaping the benefits.";
                }
                if (lukscore < 90 && lukscore >= 75)
                {
                    note = "There are strong and lucky yogas in both the Panchang and your own Kundali. This is a good time for you and you should be able to achieve your objectives without big problems right now. Use your energies to make the best of it.";
                }
                if (lukscore < 75 && lukscore >= 60)
                {
                    note = "There are some positive factors in your kundali and the panchang, but there are some negative factors too. You can achieve success right now if you make efforts in the right direction and take calcualted steps. Things may require extra efforts, so be prepared.";
                }
                if (lukscore < 60 && lukscore >= 50)
                {
                    note = "Things are pretty average at the moment. There are bad combinations in the Kundali and the Panchang which are making things a bit difficult. You can emerge the winner, but it's going to require an effort. If you are feeling strong inside, then go for it, but remain cautious.";
                }
                if (lukscore < 50 && lukscore >= 40)
                {
                    note = "Wow! Winning is going to be a grind here. You can still make it if you try hard enough, but the good and bad yogas are pretty strongly stacked against each other. If you are ready for a challenge, then seek strength in your Karma and go for it, or maybe you can wait a little while for things to pan out.";
                }
                if (lukscore < 40 && lukscore >= 30)
                {
                    note = "Vedic Astrology says this is not the time to do anything major. Most of the yogas are against you, and you may end with a bad deal if you are not very cautious. If you can't avoid the task at hand, then proceed carefully and be prepared to give it your all.";
                }
                if (lukscore < 30)
                {
                    note = "Most of the combinations are against you right now. Vedic Astrology says you should postpone till things are better. This is not the right time to do anything of importance.";
                }

                return new Tuple<List<Dictionary<string, LuckData>>, int, string>(allscores, lukscore, note);
            }

            return null;

        }

        /// <summary>
        /// Panchak counts as present when the current Moon is in Aquarius or Pisces.
        /// </summary>
        private static decimal GetPanchak(CalcManager.BasicAstroFactors curbasics)
        {
            Sign pl = curbasics.GetPlanetSign(PlanetEnu.Moon);
            switch (pl)
            {
                case Sign.Aquarius:
                case Sign.Pisces:
                    return 100;
            }
            return 0;
        }
        /// <summary>
        /// These Moon signs overlap GetPanchak in Aquarius and Pisces. With the Moon in either
        /// sign, both penalties apply together: 200 × 1.5 = 300 is deducted.
        /// </summary>
        private static decimal GetBhadra(CalcManager.BasicAstroFactors curbasics)
        {
            Sign pl = curbasics.GetPlanetSign(PlanetEnu.Moon);
            switch (pl)
            {
                case Sign.Cancer:
                case Sign.Leo:
                case Sign.Pisces:
                case Sign.Aquarius:
                    return 100;
            }
            return 0;
        }

        /// <summary>
        /// The eight yogas listed score 0, and every other yoga scores 100.
        /// </summary>
        private static decimal GetYoga(CalcManager.BasicAstroFactors curbasics)
        {

            CalcManager.YogaSS ymr = curbasics.Yoga;
            switch (ymr)
            {
                case YogaSS.Atiganda:
                case YogaSS.Vaidhriti:
                case YogaSS.Vyaghata:
                case YogaSS.Vyatipata:
                case YogaSS.Yamaghanta:
                case YogaSS.Parigha:
                case YogaSS.Vishkumbha:
                case YogaSS.Vajra:
                    return 0;
                default:
                    return 100;
            }
        }

        /// <summary>
        /// The four karanas listed score 0, and every other karana scores 100.
        /// </summary>
        private static decimal GetKaran(CalcManager.BasicAstroFactors curbasics)
        {

            CalcManager.Karan karan = curbasics.Karan;

            switch (karan)
            {
                case Karan.Shakuna:
                case Karan.Chatushpad:
                case Karan.Naga:
                case Karan.Kintughna:
                    return 0;
                default:
                    return 100;
            }
        }

        /// <summary>
        /// IsBirthInRahukaal is called on the current-moment chart, so the "birth" it checks is the
        /// moment being rated.
        /// </summary>
        private static decimal GetRahuKaal(CalcManager.BasicAstroFactors curbasics)
        {
            if (curbasics.IsBirthInRahukaal())
                return 100;
            return 0;
        }

        /// <summary>
        /// TithiNum is expected to lie in 1–30, and each listed number maps to 0, 50, 75 or 100.
        /// For example, tithi 16 gives 75 and tithi 29 gives 0. Any value the switch does not list
        /// also gets 50.
        /// </summary>
        private static decimal GetTithi(CalcManager.BasicAstroFactors curbasics)
        {
            int tithind = curbasics.TithiNum;
            switch (tithind)
            {
                case 4:
                case 8:
                case 14:
                case 19:
                case 23:
                case 29:
                case 30:
                    return 0;
                case 6:
                case 9:
                case 16:
                case 17:
                    return 75;
                case 1:
                case 2:
                case 3:
                case 5:
                case 7:
                case 10:
                case 11:
                case 12:
                case 13:
                case 15:
                    return 100;
                case 18:
                case 20:
                case 21:
                case 22:
                case 24:
                case 25:
                case 26:
                case 27:
                case 28:
                    return 50;
            }

            return 50;
        }

        /// <summary>
        /// The weekday comes from the civil date of the current chart's DateTime, so it changes at
        /// midnight. All seven DayOfWeek values are handled, so the final return of 0 is reached
        /// only for an out-of-range enum value.
        /// </summary>
        private static decimal GetDay(CalcManager.BasicAstroFactors curbasics)
        {

            DayOfWeek bdw = curbasics.CalcBase.BirthDetails.GetBirthDate().DayOfWeek;

            switch (bdw)
            {
                case DayOfWeek.Monday:
                case DayOfWeek.Wednesday:
                case DayOfWeek.Thursday:
                case DayOfWeek.Friday:
                    return 100;
                case DayOfWeek.Tuesday:
                case DayOfWeek.Saturday:
                    return 10;
                case DayOfWeek.Sunday:
                    return 50;
            }


            return 0;
        }


        /// <summary>
        /// Any hora the switch does not list scores 0, the same as Mars and Saturn.
        /// </summary>
        private static decimal GetHora(CalcManager.BasicAstroFactors curbasics)
        {
            CalcManager.Hora chr = curbasics.GetHora();
            switch (chr)
            {
                case Hora.Venus:
                case Hora.Jupiter:
                case Hora.Mercury:
                case Hora.Moon:
                    return 100;
                case Hora.Sun:
                    return 50;
                case Hora.Mars:
                case Hora.Saturn:
                    return 0;
            }
            return 0;
        }

        /// <summary>
        /// Any choghadia the switch does not list falls through to 0.
        /// </summary>
        private static decimal GetChogadia(CalcManager.BasicAstroFactors curbasics)
        {
            CalcManager.Chogadia chr = curbasics.GetChogadia();

            switch (chr)
            {
                case Chogadia.Amrit:
                case Chogadia.Labh:
                case Chogadia.Shubh:
                    return 100;
                case Chogadia.Uttik:
                    return 50;
                case Chogadia.Rog:
                case Chogadia.Udveg:
                case Chogadia.Kaal:
                    return 0;
            }

            return 0;
        }



        /// <summary>
        /// Counts from the natal Moon sign to the current Mercury sign. Counts 6, 8 and 12 score
        /// 12, counts 3 and 7 score 50, and all other counts from 1 to 12 score 75.
        /// </summary>
        private static decimal GetMercTrans(CalcManager.BasicAstroFactors bbasics, CalcManager.BasicAstroFactors curbasics)
        {
            Sign bplsg = bbasics.GetPlanetSign(PlanetEnu.Moon);
            Sign plsg = curbasics.GetPlanetSign(PlanetEnu.Mercury);

            int cnt = GetTransitCounting(bplsg, plsg);

            switch (cnt)
            {
                case 1:
                case 2:
                case 4:
                case 5:
                case 9:
                case 10:
                case 11:
                    return 75;
                case 3:
                case 7:
                    return 50;
                case 6:
                case 8:
                case 12:
                    return 12;
            }
            return 0;
        }

        /// <summary>
        /// Counts from the natal Moon sign to the current Mars sign. Each count has its own score:
        /// count 11 is the best at 100 and count 1 is the lowest at 20.
        /// </summary>
        private static decimal GetMarsTransit(CalcManager.BasicAstroFactors bbasics, CalcManager.BasicAstroFactors curbasics)
        {
            Sign bplsg = bbasics.GetPlanetSign(PlanetEnu.Moon);
            Sign plsg = curbasics.GetPlanetSign(PlanetEnu.Mars);

            int cnt = GetTransitCounting(bplsg, plsg);

            switch (cnt)
            {
                case 1:
                    return 20;
                case 2:
                    return 50;
                case 3:
                    return 90;
                case 4:
                    return 30;
                case 5:
                    return 50;
                case 6:
                    return 80;
                case 7:
                    return 50;
                case 8:
                    return 90;
                case 9:
                    return 60;
                case 10:
                    return 50;
                case 11:
                    return 100;
                case 12:
                    return 15;
            }
            return 0;
        }

        /// <summary>
        /// Counts from the natal Moon sign to the current Saturn sign. Counts 3, 6 and 11 score 90,
        /// counts 1, 2, 4, 8 and 12 score 10, and the rest score 50.
        /// </summary>
        private static decimal GetSatTransit(CalcManager.BasicAstroFactors bbasics, CalcManager.BasicAstroFactors curbasics)
        {
            Sign bplsg = bbasics.GetPlanetSign(PlanetEnu.Moon);
            Sign plsg = curbasics.GetPlanetSign(PlanetEnu.Saturn);

            int cnt = GetTransitCounting(bplsg, plsg);

            switch (cnt)
            {
                case 1:
                case 2:
                case 4:
                case 8:
                case 12:
                    return 10;
                case 3:
                case 6:
                case 11:
                    return 90;
                case 5:
                case 7:
                case 9:
                case 10:
                    return 50;
            }
            return 0;
        }

        /// <summary>
        /// Counts from the natal Moon sign to the current Jupiter sign. Count 8 scores 0, and
        /// counts 10 and 11 score 100.
        /// </summary>
        private static decimal GetJupTransit(CalcManager.BasicAstroFactors bbasics, CalcManager.BasicAstroFactors curbasics)
        {
            Sign bplsg = bbasics.GetPlanetSign(PlanetEnu.Moon);
            Sign plsg = curbasics.GetPlanetSign(PlanetEnu.Jupiter);

            int cnt = GetTransitCounting(bplsg, plsg);


            switch (cnt)
            {
                case 1:
                    return 60;
                case 2:
                    return 90;
                case 3:
                    return 40;
                case 4:
                    return 70;
                case 5:
                    return 90;
                case 6:
                    return 10;
                case 7:
                    return 60;
                case 8:
                    return 0;
                case 9:
                    return 95;
                case 10:
                case 11:
                    return 100;
                case 12:
                    return 30;
            }
            return 0;
        }
        /// <summary>
        /// Counts from the natal Moon sign to the current Moon sign. For example, the same sign
        /// gives count 1, which scores 50, and the eighth sign scores 0.
        /// </summary>
        private static decimal GetScoreMoon(CalcManager.BasicAstroFactors bbasics, CalcManager.BasicAstroFactors curbasics)
        {
            Sign bplsg = bbasics.GetPlanetSign(PlanetEnu.Moon);
            Sign plsg = curbasics.GetPlanetSign(PlanetEnu.Moon);

            int cnt = GetTransitCounting(bplsg, plsg);


            switch (cnt)
            {
                case 1:
                case 4:
                case 7:
                    return 50;
                case 2:
                    return 70;
                case 3:
                    return 60;
                case 6:
                    return 40;
                case 8:
                    return 0;
                case 5:
                case 9:
                case 10:
                case 11:
                    return 100;
                case 12:
                    return 30;
            }
            return 0;
        }

        /// <summary>
        /// The tara is derived from the natal nakshatra and the current nakshatra. Any tara the
        /// switch does not list scores 0.
        /// </summary>
        private static decimal GetTaraScore(CalcManager.BasicAstroFactors bbasics, CalcManager.BasicAstroFactors curbasics)
        {

            Tara th = Functions.GetTara(bbasics.Nakshatra, curbasics.Nakshatra);

            switch (th)
            {
                case Tara.Sampat:
                    return 50;
                case Tara.Kshema:
                    return 75;
                case Tara.Sadhaka:
                case Tara.Mitra:
                    return 70;
                case Tara.MaxMitra:
                    return 90;
                case Tara.Parama:
                    return 100;
            }
            return 0;
        }

        /// <summary>
        /// Finds the dasha period running at the rated moment and scores it by which house its lord
        /// rules in the natal chart.
        /// </summary>
        private static decimal GetSookshmaDasha(CalcManager.BasicAstroFactors bbasics, CalcManager.BasicAstroFactors curbasics)
        {
            // The natal dasha tree is computed down to Sookshma depth, so each period contains
            // nested child periods.
            Vimshottari vm = new Vimshottari(bbasics, Vimshottari.YearOpt.Sookshma);
            List<Element> elm = vm.Compute();
            DateTime curtime = curbasics.CalcBase.BirthDetails.GetBirthDate();
            Element crr = null;
            // Walks three levels of the tree. At each level it takes the first period whose End is
            // at or after the current time, which assumes the periods are in chronological order.
            // crr is set only when all three levels contain such a period.
            foreach (var l in elm)
            {
                if (l.End >= curtime)
                {
                    foreach (var m in l.Child)
                    {
                        if (m.End >= curtime)
                        {
                            foreach (var p in m.Child)
                            {
                                if (p.End >= curtime)
                                {
                                    crr = p;
                                    break;
                                }
                            }
                            break;
                        }
                    }
                    // Each break stops the search after the first matching parent, even if that
                    // parent's children produce no match.
                    break;
                }

            }

            // Lordship of the period's lord is taken relative to the natal ascendant sign, and the
            // resulting house decides the score.
            CalcManager.House hs = bbasics.GetDefaultHouseLordshipForPlanet(crr.Lord, bbasics.GetPlanetSign(PlanetEnu.Ascendant));

            switch (hs)
            {
                case House.First:
                case House.Second:
                case House.Third:
                case House.Fourth:
                case House.Seventh:
                    return 50;
                case House.Fifth:
                case House.Sixth:
                    return 90;
                case House.Eighth:
                    return 0;
                case House.Ninth:
                case House.Eleventh:
                case House.Twelveth:
                    return 100;
                case House.Tenth:
                    return 80;
            }
            return 0;
        }

        /// <summary>
        /// Returns the inclusive count from sign pl1 to sign pl2, wrapping past twelve, so the
        /// result is in 1–12 when both enum values lie in a 12-value span. For example, from 10 to
        /// 2: 2 + 12 − 10 + 1 = 5. Equal signs give 1.
        /// </summary>
        private static int GetTransitCounting(Sign pl1, Sign pl2)
        {
            int res = 0;
            int cts = ((int)pl1);
            int ctm = ((int)pl2);

            if (ctm > cts)
                res = ctm - cts + 1;
            else if (cts > ctm)
                res = ctm + 12 - cts + 1;
            else
                res = 1;

            return res;
        }

        /// <summary>
        /// Chooses up to three lucky numbers for a sign. The numbers are sign numbers, returned as
        /// text joined by ", ".
        /// </summary>
        public static string GetLuckyNum(string brashi, DateTime date)
        {
            List<int> unseen = new List<int>();
            List<int> priority = new List<int>();
            List<int> suggested = new List<int>();
            string res = "";

            // The sign name is matched without regard to case, and Enum.Parse throws an
            // ArgumentException for an unknown name.
            Sign signgiven = (Sign)Enum.Parse(typeof(Sign), brashi, true);
            // The "zzz" offset, for example "+05:30", becomes "+05.30" and parses as 5.3. Only its
            // sign decides between East and West.
            double tzoneread = Double.Parse(date.ToString("zzz").Replace(":", "."), CultureInfo.InvariantCulture);
            Calculator202x.Calculator.LongitudeEastWest eastwest;
            if (tzoneread >= 0)
                eastwest = Calculator202x.Calculator.LongitudeEastWest.East;
            else
                eastwest = Calculator202x.Calculator.LongitudeEastWest.West;

            // The planets are computed for fixed coordinates and the Lahiri ayanamsha, not for the
            // caller's location.
            var psp = ObralinDat.AstroManager.CalculatePlanets(date, tzoneread, 77.13, eastwest, 28.37, Calculator202x.Calculator.LatitudeNorthSouth.North, Calculator202x.Calculator.AyanamshName.Lahiri);
            Sign liveonesign = psp.Sign;

            // PushToList ignores duplicates, so each list holds every sign number only once.
            Action<int, List<int>> PushToList = (int signum, List<int> coll) =>
            {
                if (!coll.Contains(signum))
                    coll.Add(signum);
            };

            // The excluded set holds the 6th, 8th and 12th signs counted from the given sign and
            // from psp.Sign.
            int hg1 = (int)psp.GetSignCountingFromSign(signgiven, 6);
            int hg2 = (int)psp.GetSignCountingFromSign(signgiven, 8);
            int hg3 = (int)psp.GetSignCountingFromSign(signgiven, 12);
            int hg4 = (int)psp.GetSignCountingFromSign(liveonesign, 6);
            int hg5 = (int)psp.GetSignCountingFromSign(liveonesign, 8);
            int hg6 = (int)psp.GetSignCountingFromSign(liveonesign, 12);

            PushToList(hg1, unseen);
            PushToList(hg2, unseen);
            PushToList(hg3, unseen);
            PushToList(hg4, unseen);
            PushToList(hg5, unseen);
            PushToList(hg6, unseen);

            // The candidate order matters, because earlier entries win: houses 1, 4, 7, 10, then
            // 5, 9, 2.
            int pr1 = (int)psp.GetHouseSign(House.First);
            int pr2 = (int)psp.GetHouseSign(House.Fourth);
            int pr3 = (int)psp.GetHouseSign(House.Seventh);
            int pr4 = (int)psp.GetHouseSign(House.Tenth);

            int pr5 = (int)psp.GetHouseSign(House.Fifth);
            int pr6 = (int)psp.GetHouseSign(House.Ninth);
            int pr7 = (int)psp.GetHouseSign(House.Second);

            PushToList(pr1, priority);
            PushToList(pr2, priority);
            PushToList(pr3, priority);
            PushToList(pr4, priority);
            PushToList(pr5, priority);
            PushToList(pr6, priority);
            PushToList(pr7, priority);

            // Takes the first candidates that are not excluded and stops at three. The result can
            // hold fewer than three numbers, or be empty, if most candidates are excluded.
            suggested = new List<int>();
            foreach (int el in priority)
            {
                if (!unseen.Contains(el))
                {
                    suggested.Add(el);
                    if (suggested.Count > 1)
                        res += ", " + el.ToString();
                    else
                        res = el.ToString();
                }

                if (suggested.Count >= 3)
                    break;
            }

            return res;

        }

        /// <summary>
        /// The keys are sign numbers stored as strings "1" to "12", matching the text that
        /// GetLuckyNum produces.
        /// </summary>
        public static Dictionary<string, string> SignColors = new Dictionary<string, string>()
        {
         { "1","Orange" },
         { "2","White" },
         { "3","Multi-colored"},
         { "4","Maroon" },
         { "5","Orange" },
         { "6","Green" },
         { "7","Brown" },
         { "8","Dusty" },
         { "9","Yellow" },
         { "10","Black" },
         { "11","Blue" },
         { "12","Yellow"}
        };

        /// <summary>
        /// Expects comma-separated sign numbers such as "3, 7". Each trimmed piece must be a key of
        /// SignColors, or the indexer throws a KeyNotFoundException.
        /// </summary>
        public static string GetLuckyColor(string luckynums)
        {
            string[] spls = luckynums.Split(',');
            string restd = "";

            foreach (string c in spls)
            {
                if (restd.Length > 0)
                    restd = restd + ", " + SignColors[c.Trim()];
                else
                    restd = SignColors[c.Trim()];
            }

            return restd;
        }


        /// <summary>
        /// For example, "5 Mar 1990" and "14:30" give 5 March 1990 at 14:30:00. When tob has no
        /// colon, the minutes default to 0, and the seconds are always 0.
        /// </summary>
        public static DateTime ParseDateSpecial(string dob, string tob)
        {
            DateTime date;
            date = DateTime.ParseExact(dob, "d MMM yyyy", CultureInfo.InvariantCulture);
            string[] tim = tob.Split(':');
            int h = Convert.ToInt32(tim[0]);
            int m = tim.Length > 1 ? Convert.ToInt32(tim[1]) : 0;
            date = new DateTime(date.Year, date.Month, date.Day, h, m, 0);

            return date;
        }

        /// <summary>
        /// Splits at the last space, so "5 Mar 1990 14:30" gives the date part "5 Mar 1990" and the
        /// time part " 14:30". Convert.ToInt32 accepts the leading space in the time part. The
        /// input must contain a space, otherwise Substring throws.
        /// </summary>
        public static DateTime ParseDateSpecial(string time)
        {
            int lst = time.LastIndexOf(" ");
            string dpatr = time.Substring(0, lst);
            string tpatr = time.Substring(lst);

            DateTime date;
            date = DateTime.ParseExact(dpatr, "d MMM yyyy", CultureInfo.InvariantCulture);
            string[] tim = tpatr.Split(':');
            int h = Convert.ToInt32(tim[0]);
            int m = tim.Length > 1 ? Convert.ToInt32(tim[1]) : 0;
            date = new DateTime(date.Year, date.Month, date.Day, h, m, 0);

            return date;
        }

        /// <summary>
        /// Pairs a display name with a 0–100 score for one factor in GetScore's result.
        /// </summary>
        public struct LuckData
        {
            public string Name;
            public decimal Score;
        }

    }
}
