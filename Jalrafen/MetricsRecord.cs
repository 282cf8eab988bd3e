using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace Jalrafen
{
    /// <summary>
    /// One row of StatisticsPage's rankings: Label is the department or user, Index the rank;
    /// StartTicks holds the login total, ElapsedTicks the upload points, EndTicks the download
    /// points, MinTicks the likes, MaxTicks the complaints and TotalTicks the combined score. The
    /// grid shows the property names as its column headers.
    /// </summary>
    public class MetricsRecord
    {
        public int Index
        {
            get;
            set;
        }
        public string Label
        {
            get;
            set;
        }
        public long StartTicks
        {
            get;
            set;
        }
        public long EndTicks
        {
            get;
            set;
        }

        public long ElapsedTicks
        {
            get;
            set;
        }

        public long MinTicks
        {
            get;
            set;
        }

        public long MaxTicks
        {
            get;
            set;
        }
        public long TotalTicks
        {
            get;
            set;
        }
    }
}
