/*
 * Holds one language's interface strings as Json.NET reads them. Each property takes the value of
 * the key named in its JsonProperty attribute, not its C# name, so renaming a property keeps its
 * key, while changing the attribute changes which key is read. A key missing from the JSON leaves
 * its property null, and serializing writes the attribute names back out. The properties fall into
 * groups: menu, headings, form fields, chart values, mantras and sign-in.
 */
using Newtonsoft.Json;

namespace GarlaLix.Models
{
    public class LanguageTexts
    {
        /// <summary>
        /// Texts of the menu and its links, from Home through Settings; the order of the properties
        /// does not affect reading, since Json.NET matches by key.
        /// </summary>
        [JsonProperty("home")]
        public string Home { get; set; }

        [JsonProperty("changeLanguage")]
        public string ChangeLanguage { get; set; }

        [JsonProperty("obralinWebsite")]
        public string ObralinWebsite { get; set; }

        [JsonProperty("youTubeChannel")]
        public string YouTubeChannel { get; set; }

        [JsonProperty("facebookPage")]
        public string FacebookPage { get; set; }

        [JsonProperty("otherApps")]
        public string OtherApps { get; set; }

        [JsonProperty("shareApplication")]
        public string ShareApplication { get; set; }

        [JsonProperty("rateUs")]
        public string RateUs { get; set; }

        [JsonProperty("sendFeedback")]
        public string SendFeedback { get; set; }

        [JsonProperty("connectWithUs")]
        public string ConnectWithUs { get; set; }

        [JsonProperty("exit")]
        public string Exit { get; set; }

        [JsonProperty("logout")]
        public string Logout { get; set; }

        [JsonProperty("settings")]
        public string Settings { get; set; }

        /// <summary>
        /// The keys nIStyle and sIStyle keep their capital I. Json.NET falls back to a
        /// case-insensitive match only when reading, so writing emits them exactly as the
        /// attributes give them.
        /// </summary>
        [JsonProperty("selectKundali")]
        public string SelectKundali { get; set; }

        [JsonProperty("nIStyle")]
        public string NIStyle { get; set; }

        [JsonProperty("sIStyle")]
        public string SIStyle { get; set; }

        /// <summary>
        /// Button and page-heading strings; Submit and Next are separate keys, so a language file
        /// must supply both even where the words are the same.
        /// </summary>
        [JsonProperty("submit")]
        public string Submit { get; set; }

        [JsonProperty("next")]
        public string Next { get; set; }

        [JsonProperty("chooseLanguage")]
        public string ChooseLanguage { get; set; }

        [JsonProperty("mantraHoroscopeExplorer")]
        public string MantraHoroscopeExplorer { get; set; }

        [JsonProperty("yourDetails")]
        public string YourDetails { get; set; }

        [JsonProperty("enterYourBirthDetails")]
        public string EnterYourBirthDetails { get; set; }

        [JsonProperty("personDetails")]
        public string PersonDetails { get; set; }

        [JsonProperty("yourMantraHoroscope")]
        public string YourMantraHoroscope { get; set; }

        [JsonProperty("choosePerson")]
        public string ChoosePerson { get; set; }

        /// <summary>
        /// Labels for the person table and the birth-details form, each read from its own plain key
        /// such as "name" or "date".
        /// </summary>
        [JsonProperty("action")]
        public string Action { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("gender")]
        public string Gender { get; set; }

        [JsonProperty("birthDetails")]
        public string BirthDetails { get; set; }

        [JsonProperty("date")]
        public string Date { get; set; }

        [JsonProperty("time")]
        public string Time { get; set; }

        [JsonProperty("birthPlace")]
        public string BirthPlace { get; set; }

        [JsonProperty("country")]
        public string Country { get; set; }

        [JsonProperty("place")]
        public string Place { get; set; }

        /// <summary>
        /// Long and Lat are separate keys from Longitude and Latitude further down, so the JSON
        /// needs both pairs to fill all four.
        /// </summary>
        [JsonProperty("long")]
        public string Long { get; set; }

        [JsonProperty("lat")]
        public string Lat { get; set; }

        [JsonProperty("timeZone")]
        public string TimeZone { get; set; }

        [JsonProperty("selectCity")]
        public string SelectCity { get; set; }

        [JsonProperty("searchUser")]
        public string SearchUser { get; set; }

        [JsonProperty("yourCityDetails")]
        public string YourCityDetails { get; set; }

        /// <summary>
        /// Section titles of the horoscope screens, from the charts group down to planetary
        /// positions.
        /// </summary>
        [JsonProperty("chartsAndCalculations")]
        public string ChartsAndCalculations { get; set; }

        [JsonProperty("prediction")]
        public string Prediction { get; set; }

        [JsonProperty("mantraForMahadasha")]
        public string MantraForMahadasha { get; set; }

        [JsonProperty("astrologyBasics")]
        public string AstrologyBasics { get; set; }

        [JsonProperty("birthKundali")]
        public string BirthKundali { get; set; }

        [JsonProperty("lagnaKundali")]
        public string LagnaKundali { get; set; }

        [JsonProperty("planetaryPositions")]
        public string PlanetaryPositions { get; set; }

        /// <summary>
        /// Mantra headings: one each for rashi and nakshatra, twelve planet entries from Sun to
        /// Pluto, then eight goal entries from happiness to resolving problems.
        /// </summary>
        [JsonProperty("importanceOfMantra")]
        public string ImportanceOfMantra { get; set; }

        [JsonProperty("mantraForYourRashi")]
        public string MantraForYourRashi { get; set; }

        [JsonProperty("mantraForYourNakshatra")]
        public string MantraForYourNakshatra { get; set; }

        [JsonProperty("mantraForSun")]
        public string MantraForSun { get; set; }

        [JsonProperty("mantraForMercury")]
        public string MantraForMercury { get; set; }

        [JsonProperty("mantraForVenus")]
        public string MantraForVenus { get; set; }

        [JsonProperty("mantraForMars")]
        public string MantraForMars { get; set; }

        [JsonProperty("mantraForJupiter")]
        public string MantraForJupiter { get; set; }

        [JsonProperty("mantraForSaturn")]
        public string MantraForSaturn { get; set; }

        [JsonProperty("mantraForMoon")]
        public string MantraForMoon { get; set; }

        [JsonProperty("mantraForRahu")]
        public string MantraForRahu { get; set; }

        [JsonProperty("mantraForKetu")]
        public string MantraForKetu { get; set; }

        [JsonProperty("mantraForUranus")]
        public string MantraForUranus { get; set; }

        [JsonProperty("mantraForNeptune")]
        public string MantraForNeptune { get; set; }

        [JsonProperty("mantraForPluto")]
        public string MantraForPluto { get; set; }

        [JsonProperty("mantraForHappiness")]
        public string MantraForHappiness { get; set; }

        [JsonProperty("mantraForFinancialProsperity")]
        public string MantraForFinancialProsperity { get; set; }

        [JsonProperty("mantraForEducation")]
        public string MantraForEducation { get; set; }

        /// <summary>
        /// This key has a lowercase j while the property name has a capital J; reading accepts
        /// either, but writing emits "mantraForjob".
        /// </summary>
        [JsonProperty("mantraForjob")]
        public string MantraForJob { get; set; }

        [JsonProperty("mantraForBusiness")]
        public string MantraForBusiness { get; set; }

        [JsonProperty("mantraForComforts")]
        public string MantraForComforts { get; set; }

        [JsonProperty("mantraForPeaceOfMind")]
        public string MantraForPeaceOfMind { get; set; }

        [JsonProperty("mantraToResolveProblems")]
        public string MantraToResolveProblems { get; set; }

        /// <summary>
        /// The mahadasha headings repeat the same twelve planets in the same order, each under its
        /// own key, so these are filled independently of the planet mantras above.
        /// </summary>
        [JsonProperty("mantraMahadashaForSun")]
        public string MantraMahadashaForSun { get; set; }

        [JsonProperty("mantraMahadashaForMercury")]
        public string MantraMahadashaForMercury { get; set; }

        [JsonProperty("mantraMahadashaForVenus")]
        public string MantraMahadashaForVenus { get; set; }

        [JsonProperty("mantraMahadashaForMars")]
        public string MantraMahadashaForMars { get; set; }

        [JsonProperty("mantraMahadashaForJupiter")]
        public string MantraMahadashaForJupiter { get; set; }

        [JsonProperty("mantraMahadashaForSaturn")]
        public string MantraMahadashaForSaturn { get; set; }

        [JsonProperty("mantraMahadashaForMoon")]
        public string MantraMahadashaForMoon { get; set; }

        [JsonProperty("mantraMahadashaForRahu")]
        public string MantraMahadashaForRahu { get; set; }

        [JsonProperty("mantraMahadashaForKetu")]
        public string MantraMahadashaForKetu { get; set; }

        [JsonProperty("mantraMahadashaForUranus")]
        public string MantraMahadashaForUranus { get; set; }

        [JsonProperty("mantraMahadashaForNeptune")]
        public string MantraMahadashaForNeptune { get; set; }

        [JsonProperty("mantraMahadashaForPluto")]
        public string MantraMahadashaForPluto { get; set; }

        [JsonProperty("tellUs")]
        public string TellUs { get; set; }

        [JsonProperty("suggestion")]
        public string Suggestion { get; set; }

        [JsonProperty("close")]
        public string Close { get; set; }

        /// <summary>
        /// BirthTime is its own key, separate from Time above; SidrealTime, LocalMeanTime and
        /// Ayanmash are used as the attributes spell them.
        /// </summary>
        [JsonProperty("birthTime")]
        public string BirthTime { get; set; }

        [JsonProperty("longitude")]
        public string Longitude { get; set; }

        [JsonProperty("latitude")]
        public string Latitude { get; set; }

        [JsonProperty("sidrealTime")]
        public string SidrealTime { get; set; }

        [JsonProperty("localMeanTime")]
        public string LocalMeanTime { get; set; }

        [JsonProperty("ayanmash")]
        public string Ayanmash { get; set; }

        /// <summary>
        /// NameRequired through EmailValid are each read as one whole string, so a language file
        /// needs all four to fill them.
        /// </summary>
        [JsonProperty("nameRequired")]
        public string NameRequired { get; set; }

        [JsonProperty("emailRequired")]
        public string EmailRequired { get; set; }

        [JsonProperty("passwordRequired")]
        public string PasswordRequired { get; set; }

        [JsonProperty("emailValid")]
        public string EmailValid { get; set; }

        /// <summary>
        /// Unlike its neighbours, this key is capitalized; "email" in the JSON still fills it on
        /// reading through the case-insensitive fallback, but writing emits "Email".
        /// </summary>
        [JsonProperty("Email")]
        public string Email { get; set; }

        [JsonProperty("password")]
        public string Password { get; set; }

        /// <summary>
        /// The sign-in screen texts, down to the password-recovery heading, subheading and button,
        /// each under a separate key.
        /// </summary>
        [JsonProperty("forgotPassword")]
        public string ForgotPassword { get; set; }

        [JsonProperty("login")]
        public string Login { get; set; }

        [JsonProperty("googleLogin")]
        public string GoogleLogin { get; set; }

        [JsonProperty("fbLogin")]
        public string FbLogin { get; set; }

        [JsonProperty("or")]
        public string Or { get; set; }

        [JsonProperty("signIn")]
        public string SignIn { get; set; }

        [JsonProperty("signUp")]
        public string SignUp { get; set; }

        [JsonProperty("recoverPasswordHeading")]
        public string RecoverPasswordHeading { get; set; }

        [JsonProperty("recoverPasswordSubheading")]
        public string RecoverPasswordSubheading { get; set; }

        [JsonProperty("recoverPassword")]
        public string RecoverPassword { get; set; }
    }
}
