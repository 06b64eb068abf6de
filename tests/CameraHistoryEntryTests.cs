/*
 * Pins down the text that CameraHistoryEntry produces: the comma-separated log line, the tooltip
 * lines chosen by confidence, country, duration and recognition ticks, and a Clone that returns a
 * new entry sharing the same Frame array. The tooltip checks split on Environment.NewLine and
 * compare whole lines.
 */
using System;

using DTKANPRLib;

using Xunit;

namespace DORTENOR.DVRLPR.Tests
{
    public class CameraHistoryEntryTests
    {
        static readonly DateTime Seen = new DateTime(2026, 12, 14, 8, 30, 0);

        static string[] Lines(CameraHistoryEntry entry)
        {
            return entry.GetToolTipText().Split(new[] { Environment.NewLine }, StringSplitOptions.None);
        }

        [Fact]
        public void LogLineWritesFrameSizeAndTriggerTypeOnlyWhenSet()
        {
            var entry = new CameraHistoryEntry { Id = 7, PlateNumber = "KX482T", Frame = new byte[] { 0x41, 0x42, 0x43 } };
            var line = entry.ToString();
            Assert.StartsWith("CameraHistoryEntry: Id=7, ServerCameraId=0, ", line);
            Assert.Contains(", PlateNumber=KX482T, ", line);
            // The frame is logged by its length, so three bytes give Frame=3bytes, and with
            // TriggerType left at zero the line ends there.
            Assert.EndsWith(", TrendY=0, Frame=3bytes", line);

            entry.TriggerType = 2;
            Assert.EndsWith(", Frame=3bytes, TriggerType=2", entry.ToString());
        }

        [Fact]
        public void ToolTipShowsConfidenceBelowExcellentAndCountryWhenSet()
        {
            var entry = new CameraHistoryEntry { ServerName = "Depot", CameraName = "North gate", ConfidenceLevel = ConfidenceLevelEnum.CL_Excellent };
            // At Excellent with no country, only the server and camera lines appear, so the later
            // tests read any extra line at index 2.
            Assert.Equal(new[] { "Server: Depot", "Camera: North gate" }, Lines(entry));

            entry.ConfidenceLevel = ConfidenceLevelEnum.CL_Good;
            entry.CountryCode = "DE";
            Assert.Equal(new[] { "Server: Depot", "Camera: North gate", "Confidence level: Good", "Country code: DE" }, Lines(entry));
        }

        /// <summary>
        /// The cases step through the units: 9 seconds gives no line, 330 seconds drops its 30
        /// seconds and shows 5 minutes, and 273900 seconds breaks into 3 days 4 hours 5 minutes.
        /// </summary>
        [Theory]
        [InlineData(9, null)]
        [InlineData(42, "Duration: 42 seconds")]
        [InlineData(5 * 60 + 30, "Duration: 5 minutes")]
        [InlineData(2 * 3600 + 5 * 60, "Duration: 2 hours 5 minutes")]
        [InlineData(3 * 86400 + 4 * 3600 + 5 * 60, "Duration: 3 days 4 hours 5 minutes")]
        public void ToolTipDurationLine(int seconds, string expected)
        {
            var entry = new CameraHistoryEntry { ConfidenceLevel = ConfidenceLevelEnum.CL_Excellent, FromTime = Seen, ToTime = Seen.AddSeconds(seconds) };
            var lines = Lines(entry);
            // A missing third line maps to null, which matches the cases that expect no duration
            // line.
            Assert.Equal(expected, lines.Length > 2 ? lines[2] : null);
        }

        /// <summary>
        /// A zero on either tick suppresses the line, and 51340 minus 51200 gives the 140ms shown.
        /// </summary>
        [Theory]
        [InlineData(51200, 51340, "Recognition duration: 140ms")]
        [InlineData(0, 51340, null)]
        [InlineData(51200, 0, null)]
        public void ToolTipRecognitionDurationOnlyWhenBothTicksArePositive(int started, int finished, string expected)
        {
            var entry = new CameraHistoryEntry { ConfidenceLevel = ConfidenceLevelEnum.CL_Excellent, RecognitionStartedTickTime = started, RecognitionFinishedTickTime = finished };
            var lines = Lines(entry);
            Assert.Equal(expected, lines.Length > 2 ? lines[2] : null);
        }

        [Fact]
        public void CloneIsNewEntrySharingFrame()
        {
            var entry = new CameraHistoryEntry { PlateNumber = "KX482T", Frame = new byte[16] };
            var copy = entry.Clone();
            Assert.NotSame(entry, copy);
            Assert.Equal("KX482T", copy.PlateNumber);
            Assert.Same(entry.Frame, copy.Frame);
        }
    }
}
