/*
 * Turns one comma-separated measurement line into a record holding a timestamp and eighteen
 * readings for voltage, current and power, which ValueDock shows in its grid and exports. The
 * readings are kept as the raw text of their fields, and only the time is parsed.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Text.RegularExpressions;

namespace sollavex
{
   public class MeasVal: INotifyPropertyChanged
   {
      public MeasVal(string data)
      {
         var res = Regex.Split(data, ",");

         // A line without exactly 34 fields leaves Time at DateTime.MinValue and every reading
         // null, but the caller still gets an object.
         if (res.Length != 34) return;
         // Field 1 holds the quoted timestamp. ParseExact throws FormatException if the trimmed
         // text does not match the pattern exactly, including the three millisecond digits.
         Time = DateTime.ParseExact(res[1].Trim('"'), "yyyy-MM-dd HH:mm:ss:fff", 
            CultureInfo.InvariantCulture);
         // Voltage is read from fields 2 to 8, current from 13 to 19 and power from 24 to 27.
         // ValueDock.ValueUpdate reads the same positions.
         var k = 2;

         VoltageRms       = res[k++];
         VoltageMean      = res[k++];
         VoltageAc        = res[k++];
         VoltageThd       = res[k++];
         VoltageCf        = res[k++];
         VoltagePkHigh    = res[k++];
         VoltagePkLow     = res[k++];

         k = 13;
         CurrentRms       = res[k++];
         CurrentMean      = res[k++];
         CurrentAc        = res[k++];
         CurrentThd       = res[k++];
         CurrentCf        = res[k++];
         CurrentPkHigh    = res[k++];
         CurrentPkLow     = res[k++];

         k = 24;
         PowerActive      = res[k++];
         PowerApparent    = res[k++];
         PowerReactive    = res[k++];
         PowerFactor      = res[k++];
      }
      public DateTime Time { get; set; }
      public string VoltageRms { get; set; }
      public string VoltageMean { get; set; }
      public string VoltageAc { get; set; }
      public string VoltageThd { get; set; }
      public string VoltageCf { get; set; }
      public string VoltagePkHigh { get; set; }
      public string VoltagePkLow { get; set; }
      public string CurrentRms { get; set; }
      public string CurrentMean { get; set; }
      public string CurrentAc { get; set; }
      public string CurrentThd { get; set; }
      public string CurrentCf { get; set; }
      public string CurrentPkHigh { get; set; }
      public string CurrentPkLow { get; set; }
      public string PowerActive { get; set; }
      public string PowerApparent { get; set; }
      public string PowerReactive { get; set; }
      public string PowerFactor { get; set; }
      private void NotifyPropertyChanged(string name)
      {
         PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
      }

      public event PropertyChangedEventHandler PropertyChanged;
   }
}
