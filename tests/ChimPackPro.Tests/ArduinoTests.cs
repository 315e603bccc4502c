/*
 * Checks the Arduino classes: one board line parsed under French culture, the last item of a
 * connection that has received nothing, and the two-point pH calibration of ArduinoDriver and
 * PHMeter.
 */
using System.Globalization;
using Arduino;
using Xunit;

namespace ChimPackPro.Tests
{
    public class ArduinoTests
    {
        [Fact]
        public void ParseReadsTimeSensorsAndChannelsUnderFrench()
        {
            // The French culture shows in StringData, where the time 1500 comes out as 1,5 s with
            // a decimal comma.
            CultureInfo.CurrentCulture = new CultureInfo("fr-FR");
            var item = new ArduinoDataItem();
            item.Parse("Time$1500$Temperatures$1$28bd7f520005f$21.5$A0$512");

            Assert.Equal("Time", item.Message);
            Assert.Equal(1500, item.Time);
            Assert.Equal(1, item.NbTemperature);
            Assert.Equal("28bd7f520005f", item.GetTemperatureName(0));
            Assert.Equal(21.5, item.T1);
            // The line sends only one temperature and one channel, so the second of each keeps its
            // placeholder, -273 and -100.
            Assert.Equal(-273.0, item.T2);
            Assert.Equal(512, item.U0);
            Assert.Equal(-100, item.U1);
            Assert.Equal("Temps (s);28bd7f520005f;A0 (mV)", item.Header);
            Assert.Equal("1,5;21,5;512", item.StringData);
        }

        [Fact]
        public void LastItemBeforeAnyDataHasNoSensor()
        {
            // traiteData reads the last item when the board answers before any data line
            var item = new ArduinoConnection().LastItem();
            Assert.Equal(0, item.NbTemperature);
            Assert.Equal(-273.0, item.T1);
        }

        [Fact]
        public void TwoPointCalibrationGivesFourAndSevenAtTheBuffers()
        {
            var driver = new ArduinoDriver() { Tampon4 = 1.54, Tampon7 = 2.02 };
            Assert.Equal(4.0, driver.PH(1.54), 9);
            Assert.Equal(7.0, driver.PH(2.02), 9);
            // The calibration is linear between the buffers: 1.78 is half-way from 1.54 to 2.02,
            // so the pH is 4 + 3 × 0.5 = 5.5.
            Assert.Equal(5.5, driver.PH(1.78), 9);

            var meter = new PHMeter();
            Assert.False(meter.Etalon);
            meter.U4 = 1.60;
            meter.U7 = 2.10;
            Assert.True(meter.Etalon);
            Assert.Equal(4.0, meter.GetPH(1.60), 9);
            Assert.Equal(7.0, meter.GetPH(2.10), 9);
        }
    }
}
