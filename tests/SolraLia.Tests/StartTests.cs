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
    }
}
