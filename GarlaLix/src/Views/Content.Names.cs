/*
 * Gives the page the luck-service request address and, at runtime, fills the page's element fields
 * from Content.xaml by name. __InitComponentRuntime first loads the XAML into the page, which
 * creates the elements and records their names, then fetches each element by its name into the
 * field of the same name. The fields follow the page's layout: the date and time pickers with
 * their labels, the overall luck block, then the Kundali, Panchang and Bad headings, each followed
 * by its scored sections of title, label, text and progress bar, and NoDataGrid last.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarlaLix.Views
{
  public partial class Content : ContentPage
  {
    /// <summary>
    /// Set once, during the Content type's initialization, from the value ServiceUrl has at that
    /// moment, so a later change to ServiceUrl does not reach it; it ends with "?" so a caller
    /// appends the query parameters straight after it.
    /// </summary>
    public static string GetRecordUrl = API.Postdata.ServiceUrl + "/mobluck/mobluck_getluck?";

    /// <summary>
    /// Binds each x:Name in Content.xaml to its field. Every string must match its x:Name exactly.
    /// A renamed or removed element leaves its field null rather than failing here, so the fault
    /// only shows where the field is first used.
    /// </summary>
    private void __InitComponentRuntime()
    {
      // Must come before every lookup below: loading the XAML builds the elements and records
      // their x:Name values in the page's name scope, and FindByName searches that scope, so a
      // lookup made before the load would find nothing.
      this.LoadFromXaml(typeof(Content));
      // The lookups after the load do not depend on one another, so their order is free; a new
      // named element needs one line here with the same string as its x:Name and a field of the
      // matching type.
      NavigationImage = this.FindByName<Image>("NavigationImage");
      UserName = this.FindByName<Label>("UserName");
      MainGrid = this.FindByName<Grid>("MainGrid");
      CurrentDateLbl = this.FindByName<Label>("CurrentDateLbl");
      CurrentDate = this.FindByName<Label>("CurrentDate");
      DatePicker = this.FindByName<DatePicker>("DatePicker");
      CurrentTimeLbl = this.FindByName<Label>("CurrentTimeLbl");
      CurrentTime = this.FindByName<Label>("CurrentTime");
      TimePicker = this.FindByName<TimePicker>("TimePicker");
      BirthLabel = this.FindByName<Label>("BirthLabel");
      // The overall luck block is the one scored section with a fifth element, OverLuckBigLabel,
      // beside the usual title, label, text and progress bar.
      OverLuckTitle = this.FindByName<Label>("OverLuckTitle");
      OverLuckLabel = this.FindByName<Label>("OverLuckLabel");
      OverLuckText = this.FindByName<Label>("OverLuckText");
      OverLuckBar = this.FindByName<ProgressBar>("OverLuckBar");
      OverLuckBigLabel = this.FindByName<Label>("OverLuckBigLabel");
      // Heading sections have only a Title and a Text, with no Label or Bar: Kundali, Panchang
      // and Bad, which head the scored groups that follow them.
      KundaliTitle = this.FindByName<Label>("KundaliTitle");
      KundaliText = this.FindByName<Label>("KundaliText");
      // Moon through Mercury are the scored sections under the Kundali heading, each bound as a
      // title, label, text and progress bar.
      MoonTitle = this.FindByName<Label>("MoonTitle");
      MoonLabel = this.FindByName<Label>("MoonLabel");
      MoonText = this.FindByName<Label>("MoonText");
      MoonBar = this.FindByName<ProgressBar>("MoonBar");
      TaraTitle = this.FindByName<Label>("TaraTitle");
      TaraLabel = this.FindByName<Label>("TaraLabel");
      TaraText = this.FindByName<Label>("TaraText");
      TaraBar = this.FindByName<ProgressBar>("TaraBar");
      RunningTitle = this.FindByName<Label>("RunningTitle");
      RunningLabel = this.FindByName<Label>("RunningLabel");
      RunningText = this.FindByName<Label>("RunningText");
      RunningBar = this.FindByName<ProgressBar>("RunningBar");
      JupiterTitle = this.FindByName<Label>("JupiterTitle");
      JupiterLabel = this.FindByName<Label>("JupiterLabel");
      JupiterText = this.FindByName<Label>("JupiterText");
      JupiterBar = this.FindByName<ProgressBar>("JupiterBar");
      SaturnTitle = this.FindByName<Label>("SaturnTitle");
      SaturnLabel = this.FindByName<Label>("SaturnLabel");
      SaturnText = this.FindByName<Label>("SaturnText");
      SaturnBar = this.FindByName<ProgressBar>("SaturnBar");
      MarsTitle = this.FindByName<Label>("MarsTitle");
      MarsLabel = this.FindByName<Label>("MarsLabel");
      MarsText = this.FindByName<Label>("MarsText");
      MarsBar = this.FindByName<ProgressBar>("MarsBar");
      MercuryTitle = this.FindByName<Label>("MercuryTitle");
      MercuryLabel = this.FindByName<Label>("MercuryLabel");
      MercuryText = this.FindByName<Label>("MercuryText");
      MercuryBar = this.FindByName<ProgressBar>("MercuryBar");
      PanchangTitle = this.FindByName<Label>("PanchangTitle");
      PanchangText = this.FindByName<Label>("PanchangText");
      // Week through Hora follow the Panchang heading in the same four-element form.
      WeekTitle = this.FindByName<Label>("WeekTitle");
      WeekLabel = this.FindByName<Label>("WeekLabel");
      WeekText = this.FindByName<Label>("WeekText");
      WeekBar = this.FindByName<ProgressBar>("WeekBar");
      TithiTitle = this.FindByName<Label>("TithiTitle");
      TithiLabel = this.FindByName<Label>("TithiLabel");
      TithiText = this.FindByName<Label>("TithiText");
      TithiBar = this.FindByName<ProgressBar>("TithiBar");
      KaranTitle = this.FindByName<Label>("KaranTitle");
      KaranLabel = this.FindByName<Label>("KaranLabel");
      KaranText = this.FindByName<Label>("KaranText");
      KaranBar = this.FindByName<ProgressBar>("KaranBar");
      YogaTitle = this.FindByName<Label>("YogaTitle");
      YogaLabel = this.FindByName<Label>("YogaLabel");
      YogaText = this.FindByName<Label>("YogaText");
      YogaBar = this.FindByName<ProgressBar>("YogaBar");
      ChogadiaTitle = this.FindByName<Label>("ChogadiaTitle");
      ChogadiaLabel = this.FindByName<Label>("ChogadiaLabel");
      ChogadiaText = this.FindByName<Label>("ChogadiaText");
      ChogadiaBar = this.FindByName<ProgressBar>("ChogadiaBar");
      HoraTitle = this.FindByName<Label>("HoraTitle");
      HoraLabel = this.FindByName<Label>("HoraLabel");
      HoraText = this.FindByName<Label>("HoraText");
      HoraBar = this.FindByName<ProgressBar>("HoraBar");
      BadTitle = this.FindByName<Label>("BadTitle");
      BadText = this.FindByName<Label>("BadText");
      // Rahukaal, Bhadra and Panchak are the scored sections under the Bad heading.
      RahukaalTitle = this.FindByName<Label>("RahukaalTitle");
      RahukaalLabel = this.FindByName<Label>("RahukaalLabel");
      RahukaalText = this.FindByName<Label>("RahukaalText");
      RahukaalBar = this.FindByName<ProgressBar>("RahukaalBar");
      BhadraTitle = this.FindByName<Label>("BhadraTitle");
      BhadraLabel = this.FindByName<Label>("BhadraLabel");
      BhadraText = this.FindByName<Label>("BhadraText");
      BhadraBar = this.FindByName<ProgressBar>("BhadraBar");
      PanchakTitle = this.FindByName<Label>("PanchakTitle");
      PanchakLabel = this.FindByName<Label>("PanchakLabel");
      PanchakText = this.FindByName<Label>("PanchakText");
      PanchakBar = this.FindByName<ProgressBar>("PanchakBar");
      NoDataGrid = this.FindByName<Grid>("NoDataGrid");
    }
  }
}
