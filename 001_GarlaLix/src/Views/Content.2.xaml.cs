namespace GarlaLix.Views
{
  public partial class Content : Xamarin.Forms.ContentPage 
  {
    /// <summary>
    /// Kept with a trailing "?" so callers can append query parameters directly. It is static and
    /// not readonly, so any assignment changes the address for every Content page in the process.
    /// </summary>
    public static string GetRecordUrl = API.Postdata.ServiceUrl + "/mobluck/mobluck_getluck?";

    /// <summary>
    /// Binds each x:Name in Content.xaml to its field. Every string must match its x:Name exactly,
    /// including the lowercase "l" in "OverluckBiglabel". A renamed or removed element leaves its
    /// field null rather than failing here, so the fault only shows where the field is first used.
    /// </summary>
    private void __InitComponentRuntime ()
    {
      // Must run before any lookup, because the names exist in the page's name scope only after
      // the XAML has been loaded into this instance.
      Xamarin.Forms.Xaml.Extensions.LoadFromXaml (this, typeof(global::GarlaLix.Views.Content));
      // Header elements are resolved first, then the date and time selectors, then one block per
      // fortune section.
      NavigationImage = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Image> ((Xamarin.Forms.Element)this, "NavigationImage");
      UserName = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label> ((Xamarin.Forms.Element)this, "UserName");
      // MainGrid and NoDataGrid are looked up separately, so code can switch between the result
      // layout and the empty-result layout.
      MainGrid = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Grid> ((Xamarin.Forms.Element)this, "MainGrid");
      CurrentDateLbl = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label> ((Xamarin.Forms.Element)this, "CurrentDateLbl");
      CurrentDate = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label> ((Xamarin.Forms.Element)this, "CurrentDate");
      // The DatePicker and TimePicker each come with a pair of labels, CurrentDateLbl/CurrentDate
      // and CurrentTimeLbl/CurrentTime, resolved just before each picker.
      DatePicker = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.DatePicker> ((Xamarin.Forms.Element)this, "DatePicker");
      CurrentTimeLbl = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label> ((Xamarin.Forms.Element)this, "CurrentTimeLbl");
      CurrentTime = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label> ((Xamarin.Forms.Element)this, "CurrentTime");
      TimePicker = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.TimePicker> ((Xamarin.Forms.Element)this, "TimePicker");
      BirthLabel = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label> ((Xamarin.Forms.Element)this, "BirthLabel");
      // Scored sections follow one pattern: Title, Label, Text and a ProgressBar named
      // "<Section>Bar". Adding a section means adding all four names in the XAML and here.
      OverLuckTitle = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label> ((Xamarin.Forms.Element)this, "OverLuckTitle");
      OverLuckLabel = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label> ((Xamarin.Forms.Element)this, "OverLuckLabel");
      OverLuckText = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label> ((Xamarin.Forms.Element)this, "OverLuckText");
      OverLuckBar = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.ProgressBar> ((Xamarin.Forms.Element)this, "OverLuckBar");
      // An extra label for the overall-luck section beyond the usual four elements.
      OverluckBiglabel = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label> ((Xamarin.Forms.Element)this, "OverluckBiglabel");
      // Heading sections have only a Title and a Text, with no Label or Bar. This applies to
      // Kundali, Panchang and Bad, which appear to head the scored groups that follow them.
      KundaliTitle = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label> ((Xamarin.Forms.Element)this, "KundaliTitle");
      KundaliText = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label> ((Xamarin.Forms.Element)this, "KundaliText");
      // The planetary sections, Moon through Mercury, each have the full Title, Label, Text and
      // Bar set.
      MoonTitle = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label> ((Xamarin.Forms.Element)this, "MoonTitle");
      MoonLabel = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label> ((Xamarin.Forms.Element)this, "MoonLabel");
      MoonText = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label> ((Xamarin.Forms.Element)this, "MoonText");
      MoonBar = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.ProgressBar> ((Xamarin.Forms.Element)this, "MoonBar");
      TaraTitle = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label> ((Xamarin.Forms.Element)this, "TaraTitle");
      TaraLabel = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label> ((Xamarin.Forms.Element)this, "TaraLabel");
      TaraText = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label> ((Xamarin.Forms.Element)this, "TaraText");
      TaraBar = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.ProgressBar> ((Xamarin.Forms.Element)this, "TaraBar");
      RunningTitle = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label> ((Xamarin.Forms.Element)this, "RunningTitle");
      RunningLabel = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label> ((Xamarin.Forms.Element)this, "RunningLabel");
      RunningText = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label> ((Xamarin.Forms.Element)this, "RunningText");
      RunningBar = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.ProgressBar> ((Xamarin.Forms.Element)this, "RunningBar");
      JupiterTitle = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label> ((Xamarin.Forms.Element)this, "JupiterTitle");
      JupiterLabel = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label> ((Xamarin.Forms.Element)this, "JupiterLabel");
      JupiterText = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label> ((Xamarin.Forms.Element)this, "JupiterText");
      JupiterBar = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.ProgressBar> ((Xamarin.Forms.Element)this, "JupiterBar");
      SaturnTitle = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label> ((Xamarin.Forms.Element)this, "SaturnTitle");
      SaturnLabel = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label> ((Xamarin.Forms.Element)this, "SaturnLabel");
      SaturnText = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label> ((Xamarin.Forms.Element)this, "SaturnText");
      SaturnBar = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.ProgressBar> ((Xamarin.Forms.Element)this, "SaturnBar");
      MarsTitle = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label> ((Xamarin.Forms.Element)this, "MarsTitle");
      MarsLabel = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label> ((Xamarin.Forms.Element)this, "MarsLabel");
      MarsText = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label> ((Xamarin.Forms.Element)this, "MarsText");
      MarsBar = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.ProgressBar> ((Xamarin.Forms.Element)this, "MarsBar");
      MercuryTitle = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label> ((Xamarin.Forms.Element)this, "MercuryTitle");
      MercuryLabel = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label> ((Xamarin.Forms.Element)this, "MercuryLabel");
      MercuryText = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label> ((Xamarin.Forms.Element)this, "MercuryText");
      MercuryBar = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.ProgressBar> ((Xamarin.Forms.Element)this, "MercuryBar");
      // The almanac group from Week through Hora comes next, each section again with all four
      // elements.
      PanchangTitle = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label> ((Xamarin.Forms.Element)this, "PanchangTitle");
      PanchangText = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label> ((Xamarin.Forms.Element)this, "PanchangText");
      WeekTitle = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label> ((Xamarin.Forms.Element)this, "WeekTitle");
      WeekLabel = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label> ((Xamarin.Forms.Element)this, "WeekLabel");
      WeekText = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label> ((Xamarin.Forms.Element)this, "WeekText");
      WeekBar = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.ProgressBar> ((Xamarin.Forms.Element)this, "WeekBar");
      TithiTitle = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label> ((Xamarin.Forms.Element)this, "TithiTitle");
      TithiLabel = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label> ((Xamarin.Forms.Element)this, "TithiLabel");
      TithiText = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label> ((Xamarin.Forms.Element)this, "TithiText");
      TithiBar = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.ProgressBar> ((Xamarin.Forms.Element)this, "TithiBar");
      KaranTitle = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label> ((Xamarin.Forms.Element)this, "KaranTitle");
      KaranLabel = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label> ((Xamarin.Forms.Element)this, "KaranLabel");
      KaranText = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label> ((Xamarin.Forms.Element)this, "KaranText");
      KaranBar = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.ProgressBar> ((Xamarin.Forms.Element)this, "KaranBar");
      YogaTitle = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label> ((Xamarin.Forms.Element)this, "YogaTitle");
      YogaLabel = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label> ((Xamarin.Forms.Element)this, "YogaLabel");
      YogaText = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label> ((Xamarin.Forms.Element)this, "YogaText");
      YogaBar = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.ProgressBar> ((Xamarin.Forms.Element)this, "YogaBar");
      ChogadiaTitle = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label> ((Xamarin.Forms.Element)this, "ChogadiaTitle");
      ChogadiaLabel = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label> ((Xamarin.Forms.Element)this, "ChogadiaLabel");
      ChogadiaText = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label> ((Xamarin.Forms.Element)this, "ChogadiaText");
      ChogadiaBar = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.ProgressBar> ((Xamarin.Forms.Element)this, "ChogadiaBar");
      HoraTitle = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label> ((Xamarin.Forms.Element)this, "HoraTitle");
      HoraLabel = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label> ((Xamarin.Forms.Element)this, "HoraLabel");
      HoraText = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label> ((Xamarin.Forms.Element)this, "HoraText");
      HoraBar = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.ProgressBar> ((Xamarin.Forms.Element)this, "HoraBar");
      // Rahukaal, Bhadra and Panchak below this heading use the same four-element pattern.
      BadTitle = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label> ((Xamarin.Forms.Element)this, "BadTitle");
      BadText = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label> ((Xamarin.Forms.Element)this, "BadText");
      RahukaalTitle = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label> ((Xamarin.Forms.Element)this, "RahukaalTitle");
      RahukaalLabel = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label> ((Xamarin.Forms.Element)this, "RahukaalLabel");
      RahukaalText = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label> ((Xamarin.Forms.Element)this, "RahukaalText");
      RahukaalBar = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.ProgressBar> ((Xamarin.Forms.Element)this, "RahukaalBar");
      BhadraTitle = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label> ((Xamarin.Forms.Element)this, "BhadraTitle");
      BhadraLabel = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label> ((Xamarin.Forms.Element)this, "BhadraLabel");
      BhadraText = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label> ((Xamarin.Forms.Element)this, "BhadraText");
      BhadraBar = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.ProgressBar> ((Xamarin.Forms.Element)this, "BhadraBar");
      PanchakTitle = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label> ((Xamarin.Forms.Element)this, "PanchakTitle");
      PanchakLabel = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label> ((Xamarin.Forms.Element)this, "PanchakLabel");
      PanchakText = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label> ((Xamarin.Forms.Element)this, "PanchakText");
      PanchakBar = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.ProgressBar> ((Xamarin.Forms.Element)this, "PanchakBar");
      // Looked up last. This grid is separate from MainGrid, which lets the page show it when
      // there is nothing to display.
      NoDataGrid = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Grid> ((Xamarin.Forms.Element)this, "NoDataGrid");
    }
  }
}
