/*
 * Builds two camera history entries, one rated excellent with only the basic fields and one rated
 * good with country, trend, trigger and recognition ticks, and prints each entry's log line and
 * tooltip. It then clones the second entry to show whether the frame bytes are shared, and shows
 * UniqueInstanceT<CameraHistoryEntry>.New() swapping the shared Value for another object.
 */
using System;

using DTKANPRLib;

using Ralsavel.Internal.Common;

namespace DORTENOR.DVRLPR.Example
{
    /// <summary>
    /// Builds two sightings as a caller would and prints their log lines and tooltips, then shows a
    /// copy and the shared instance.
    /// </summary>
    static class Program
    {
        static void Main()
        {
            // A fixed reference time makes every entry's times offsets from one point, so the
            // output is the same on each run.
            var seen = new DateTime(2026, 12, 14, 8, 30, 0);
            var excellent = new CameraHistoryEntry
            {
                Id = 1,
                ServerCameraId = 3,
                ServerName = "Depot",
                CameraName = "North gate",
                FromTime = seen,
                ToTime = seen.AddMinutes(4).AddSeconds(20),
                FrameTime = seen.AddSeconds(2),
                PlateNumber = "KX482T",
                ConfidenceLevel = ConfidenceLevelEnum.CL_Excellent,
                Frame = new byte[2048],
            };
            // Running from 10 minutes to 2 hours 25 minutes after the reference time gives a 2
            // hour 15 minute span, and the recognition ticks are 140 apart, so this entry
            // exercises the longer duration line and the recognition line of the tooltip.
            var good = new CameraHistoryEntry
            {
                Id = 2,
                ServerCameraId = 5,
                ServerName = "Depot",
                CameraName = "South ramp",
                FromTime = seen.AddMinutes(10),
                ToTime = seen.AddHours(2).AddMinutes(25),
                FrameTime = seen.AddMinutes(11),
                PlateNumber = "B-MX 2041",
                CountryCode = "DE",
                ConfidenceLevel = ConfidenceLevelEnum.CL_Good,
                TrendX = 12,
                TrendY = -4,
                Frame = new byte[4096],
                TriggerType = 1,
                RecognitionStartedTickTime = 51200,
                RecognitionFinishedTickTime = 51340,
            };
            foreach (var entry in new[] { excellent, good })
            {
                Console.WriteLine(entry);
                Console.WriteLine(entry.GetToolTipText());
                Console.WriteLine();
            }

            var copy = good.Clone();
            // Writing through the copy makes sharing visible, because the original's first byte
            // printed below is 255 only if both entries hold the same array.
            copy.Frame[0] = 0xFF;
            Console.WriteLine("Clone is a new entry: " + !ReferenceEquals(copy, good)
                + "; shares Frame: " + ReferenceEquals(copy.Frame, good.Frame)
                + " (original's first byte after writing the copy's: " + good.Frame[0] + ")");

            UniqueInstanceT<CameraHistoryEntry>.Value.PlateNumber = good.PlateNumber;
            var before = UniqueInstanceT<CameraHistoryEntry>.Value;
            Console.WriteLine("Shared entry before New(): " + before.PlateNumber);
            UniqueInstanceT<CameraHistoryEntry>.New();
            var after = UniqueInstanceT<CameraHistoryEntry>.Value;
            // The replacement may carry no plate, hence the fallback text.
            Console.WriteLine("Shared entry after New(): " + (after.PlateNumber ?? "(empty)")
                + "; same object: " + ReferenceEquals(before, after));
        }
    }
}
