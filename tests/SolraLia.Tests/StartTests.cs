using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using LibCore;
using Xunit;

namespace SolraLia.Tests
{
    // 022_SolraLia: the program's start. MainForm.Instance runs the 23 start steps; the licence
    // agreement then comes up and is accepted as a user would, by clicking "I Agree".
    public class StartTests
    {
        [Fact]
        public void MainFormStartsAndShowsItsMenus()
        {
            // The start asks the gateway: keep it on the loopback (GatewayTests may have set its
            // stand-in's address already).
            if (!AppSettings.Get("GatewayServiceAddress.Address", "").Contains("//127.0.0.1:"))
                AppSettings.Set(AppSettingsTypeEnum.Main, "GatewayServiceAddress.Address", "tcp://127.0.0.1:22166/RCGatewayService");

            // The agreement shows until it is accepted; an earlier run may have accepted it.
            AppSettings.Set(AppSettingsTypeEnum.User, "Application.ShowLicenseAgreement", true);

            MainForm form = MainForm.Instance;
            Assert.Equal("SolraLia Ver. 1.1.0.1", form.Text);

            bool clicked = false;
            Timer clicker = new Timer();
            clicker.Interval = 50;
            clicker.Tick += delegate
            {
                foreach (Form open in Application.OpenForms)
                {
                    LicenseAgreement agreement = open as LicenseAgreement;
                    if (agreement != null && agreement.Visible)
                    {
                        clicker.Stop();
                        agreement.AcceptButton.PerformClick();
                        clicked = true;
                        return;
                    }
                }
            };
            clicker.Start();
            form.Show();

            Stopwatch watch = Stopwatch.StartNew();
            while (AppSettings.Get("Application.ShowLicenseAgreement", true) && watch.Elapsed < TimeSpan.FromSeconds(60))
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            clicker.Stop();
            Assert.True(clicked);
            Assert.False(AppSettings.Get("Application.ShowLicenseAgreement", true));
            Assert.True(form.Visible);

            // The menus on the form's bars, as the user sees them.
            List<string> captions = new List<string>();
            CollectMenuCaptions(form, captions);
            foreach (string menu in new string[] { "File", "Propagation", "Interference", "Path profiles", "Tools", "Inspectors", "Help" })
                Assert.Contains(captions, c => c.StartsWith(menu, StringComparison.OrdinalIgnoreCase));

            form.Hide();
        }

        [Fact]
        public void UserAreaFileIsReadBackOnlyWithTheSameUserId()
        {
            string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "StartTests.uar");
            LibRCGatewayShared.UserAreaController area = new LibRCGatewayShared.UserAreaController();
            area.AddContinentalUSA();

            EncriptingHelper.SaveToFile(area, file, "00010005");
            LibRCGatewayShared.UserAreaController back = EncriptingHelper.LoadFromFile(file, "00010005") as LibRCGatewayShared.UserAreaController;
            Assert.NotNull(back);
            Assert.True(back.IsValidArea());
            Assert.True(back.IsWithinUserArea(new LibCore.Geo.LatLon(40.0, -75.0)));
            Assert.Null(EncriptingHelper.LoadFromFile(file, "00010006"));
            System.IO.File.Delete(file);
        }

        private static void CollectMenuCaptions(Control a_Control, List<string> a_Captions)
        {
            ToolStrip strip = a_Control as ToolStrip;
            if (strip != null && !(strip is StatusStrip))
            {
                foreach (ToolStripItem item in strip.Items)
                {
                    if (item.Available && !string.IsNullOrEmpty(item.Text))
                        a_Captions.Add(item.Text);
                }
            }
            foreach (Control child in a_Control.Controls)
                CollectMenuCaptions(child, a_Captions);
        }
    }
}
