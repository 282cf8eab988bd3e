using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace Jalrafen
{
    /// <summary>
    /// Plain holder of timing figures for one named step, identified by Index and Label; it
    /// computes nothing, so Elapsed, Min, Max and Total stay zero until a caller sets them.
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
