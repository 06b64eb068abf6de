/*
 * Holds one recognition record for a camera: server and camera names, a time span, plate text,
 * four corner points, a trend vector, raw frame bytes and two tick times. It keeps no logic beyond
 * three helpers. ToString builds a one-line debug summary. GetToolTipText builds a multi-line
 * tooltip from localized labels. Clone makes a shallow copy.
 */
using System;

using DTKANPRLib;

using System.Data.SQLite;

using DORTENOR.DVRLPR.Properties;

namespace DORTENOR.DVRLPR
{
    public class CameraHistoryEntry
    {
        #region fields

        /// <summary>
        /// Public field rather than property; the tooltip hides it when it equals CL_Excellent.
        /// </summary>
        public DTKANPRLib.ConfidenceLevelEnum ConfidenceLevel;
        /// <summary>
        /// Null means no trigger type; ToString then leaves out the TriggerType part.
        /// </summary>
        public int? TriggerType;

        #endregion fields

        #region properties

        public int Id
        { get; set; }

        public int ServerCameraId
        { get; set; }

        public string ServerName
        { get; set; }

        public string CameraName
        { get; set; }

        public DateTime FromTime
        { get; set; }

        public DateTime ToTime
        { get; set; }

        public string PlateNumber
        { get; set; }

        public string CountryCode
        { get; set; }

        public string NormalizedPlateNumber
        { get; set; }

        public DateTime FrameTime
        { get; set; }

        public int Corner1X
        { get; set; }

        public int Corner1Y
        { get; set; }

        public int Corner2X
        { get; set; }

        public int Corner2Y
        { get; set; }

        public int Corner3X
        { get; set; }

        public int Corner3Y
        { get; set; }

        public int Corner4X
        { get; set; }

        public int Corner4Y
        { get; set; }

        public int TrendX
        { get; set; }

        public int TrendY
        { get; set; }

        /// <summary>
        /// Raw frame bytes; ToString prints only their count, and a Clone shares this same array.
        /// </summary>
        public byte[] Frame
        { get; set; }

        /// <summary>
        /// Tooltip shows these only when both are positive, as finished minus started followed by
        /// "ms".
        /// </summary>
        public int RecognitionStartedTickTime
        { get; set; }

        public int RecognitionFinishedTickTime
        { get; set; }

        #endregion properties

        #region methods

        /// <summary>
        /// Leaves out the names, normalized plate, corners, tick times and the frame contents, so
        /// it is not a full dump.
        /// </summary>
        public override string ToString()
        {
            var sb = new System.Text.StringBuilder();

            sb.Append("CameraHistoryEntry:");
            sb.Append(" Id=");
            sb.Append(this.Id);
            sb.Append(", ServerCameraId=");
            sb.Append(this.ServerCameraId);
            sb.Append(", FromTime=");
            sb.Append(this.FromTime);
            sb.Append(", ToTime=");
            sb.Append(this.ToTime);
            sb.Append(", PlateNumber=");
            sb.Append(this.PlateNumber);
            sb.Append(", ConfidenceLevel=");
            sb.Append(this.ConfidenceLevel);
            sb.Append(", CountryCode=");
            sb.Append(this.CountryCode);
            sb.Append(", FrameTime=");
            sb.Append(this.FrameTime);
            sb.Append(", TrendX=");
            sb.Append(this.TrendX);
            sb.Append(", TrendY=");
            sb.Append(this.TrendY);
            if (this.Frame != null)
            {
                sb.Append(", Frame=");
                sb.Append(this.Frame.Length + "bytes");
            }
            if (this.TriggerType.HasValue)
            {
                sb.Append(", TriggerType=");
                sb.Append(this.TriggerType.Value);
            }

            return sb.ToString();
        }

        public string GetToolTipText()
        {
            // Picks the coarsest fitting unit, truncating. 45 s gives "45 seconds", 90 min gives
            // "1 hours 30 minutes", and 26 h 5 min gives "1 days 2 hours 5 minutes". Under 10 s,
            // including a negative span where ToTime precedes FromTime, gives null and no Duration
            // line.
            var duration = this.ToTime - this.FromTime;
            string durationString;
            if (duration.TotalSeconds < 10)
                durationString = null;
            else if (duration.TotalSeconds < 60)
                durationString = ((int)duration.TotalSeconds) + " seconds";
            else if (duration.TotalMinutes < 60)
                durationString = ((int)duration.TotalMinutes) + " minutes";
            else if (duration.TotalHours < 24)
                durationString = ((int)duration.TotalHours) + " hours " + duration.Minutes + " minutes";
            else
                durationString = ((int)duration.TotalDays) + " days " + duration.Hours + " hours " + duration.Minutes + " minutes";

            var sb = new System.Text.StringBuilder();
            sb.Append(Resources.Server);
            sb.Append(": ");
            sb.AppendLine(this.ServerName);
            sb.Append(Resources.CameraString);
            sb.Append(": ");
            sb.Append(this.CameraName);
            // The first two lines always appear. Each optional line starts with its own
            // AppendLine, so the text never ends with a newline.
            if (this.ConfidenceLevel != ConfidenceLevelEnum.CL_Excellent)
            {
                sb.AppendLine();
                sb.Append("Confidence level: ");
                // Drops the first three characters of the enum name, so it expects every name to
                // carry a three-character prefix like "CL_"; a shorter name would throw.
                sb.Append(this.ConfidenceLevel.ToString().Substring(3));
            }
            if (!String.IsNullOrEmpty(this.CountryCode))
            {
                sb.AppendLine();
                sb.Append("Country code: ");
                sb.Append(this.CountryCode);
            }
            if (durationString != null)
            {
                sb.AppendLine();
                sb.Append("Duration: ");
                sb.Append(durationString);
            }
            if (this.RecognitionStartedTickTime > 0 && this.RecognitionFinishedTickTime > 0)
            {
                sb.AppendLine();
                sb.Append("Recognition duration: ");
                sb.Append(this.RecognitionFinishedTickTime - this.RecognitionStartedTickTime);
                sb.Append("ms");
            }
            return sb.ToString();
        }

        public CameraHistoryEntry Clone()
        {
            // MemberwiseClone copies fields shallowly: strings and the Frame array are shared with
            // the original, and value fields are copied.
            return (CameraHistoryEntry)this.MemberwiseClone();
        }

        #endregion methods
    }
}
