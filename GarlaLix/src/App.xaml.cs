/*
 * Sets up the application when it is built: it opens or creates the SQLite database, upgrades it
 * when its version is below 1, updates the like-prompt and update-prompt records, loads the saved
 * login into Globals, and then shows SideBar. The connection is assigned first, before the
 * upgrade, model reads and login lookup that follow. OnStart turns on App Center analytics and
 * crash reporting.
 */
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using System;
using GarlaLix.Models;
using Xamarin.Forms;
using GarlaLix.Views;
using GarlaLix.Classes;
using GarlaLix.Services;

namespace GarlaLix
{
    public partial class App : Application
    {
        public static UserDetailsService UserDetails { get; } = new UserDetailsService();

        public App()
        {
            InitializeComponent();
            // Runs before MainPage is assigned, so SideBar is built only after the database and
            // login info are ready.
            CheckDbVersion();
            MainPage = new SideBar();
        }

        public void CheckDbVersion()
        {
            Global.SQLiteConnection = DependencyService.Get<ISQLite>().GetConnectionWithCreateDatabase();
            UpgradeDB();
            UpdateLikeAndUpdateTable();
            Globals.LoginModel = DependencyService.Get<ISQLite>().GetUserLoginInfo();
        }

        private void UpgradeDB()
        {
            if (Global.GetDatabaseVersion() < 1) // нужно сделать upgrage базы
            {
                Global.UpgradeDB();
            }
        }

        private void UpdateLikeAndUpdateTable()
        {
            ApplikeModel.Applike _applike = ApplikeModel.Get();
            // Each App construction adds one to the count unless IsNeverShow is set.
            if (!_applike.IsNeverShow)
            {
                _applike.LikeCount = _applike.LikeCount + 1;
                ApplikeModel.Update(_applike);
            }

            AppUpdateModel.AppUpdate _appUpdate = AppUpdateModel.Get();
            string _date = DateTime.Now.ToString("dd/MM/yyyy");
            // The stored value is a day/month/year string, so it is rewritten only on the first
            // launch of a new day.
            if (_appUpdate.ShowDate != _date)
            {
                _appUpdate.ShowDate = _date;
                AppUpdateModel.Update(_appUpdate);
            }
        }

        protected override void OnStart()
        {
            // Registers both Analytics and Crashes with App Center at startup.
            AppCenter.Start("android=APP_CENTER_SECRET", typeof(Analytics), typeof(Crashes));
        }

        protected override void OnSleep()
        {
        }

        protected override void OnResume()
        {
        }
    }
}
