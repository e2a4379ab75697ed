/*
 * Parses one comma-separated trend event record from the instrument into typed fields, and holds
 * the wave samples and RMS samples attached to that event in binding lists that the user interface
 * can observe. The string constructor reads fields by fixed position, while the other constructor
 * takes values already parsed. TrendEventWaveDataAdd and TrendEventRmsDataAdd append samples after
 * construction.
 */
using System;
using System.Text.RegularExpressions;
using System.Globalization;
using System.ComponentModel;

namespace sollavex
{
    public class TrendEvent : INotifyPropertyChanged
    {
        /// <summary>
        /// Field 0 is skipped and field 1 is the index; a negative index marks a line that is not
        /// an event, so no event fields are read from it. Quotes are stripped only from the text
        /// fields 2 to 4 before they are matched.
        /// </summary>
        public TrendEvent(string data)
        {
            String[] spStr = Regex.Split(data, ",");

            // Only FormatException is caught, so a record with fewer than nine fields throws
            // IndexOutOfRangeException out of the constructor, and so does an OverflowException
            // from a number too large for its type.
            try
            {
                Idx = int.Parse(spStr[1], CultureInfo.InvariantCulture);
                if (Idx<0)
                {
                    if(spStr[2] == "CNT")
                    {
                        int ChangeCnt = int.Parse(spStr[3], CultureInfo.InvariantCulture);

                    }
                }
                else
                {
                    // A code not listed here leaves EventType at its default, Swell; in the same
                    // way an unknown direction below leaves In.
                    switch (spStr[2].Replace("\"",""))
                    {
                        case "SWELL":
                            EventType = Type.Swell;
                            break;
                        case "DIP":
                            EventType = Type.Dip;
                            break;
                        case "INRRUPT":
                            EventType = Type.Interrupt;
                            break;
                        case "TRANSIENT":
                            EventType = Type.Transient;
                            break;
                    }
                    switch (spStr[3].Replace("\"", ""))
                    {
                        case "IN":
                            EventInOut = InOut.In;
                            break;
                        case "OUT":
                            EventInOut = InOut.Out;
                            break;
                    }
                    // The format separates milliseconds with a colon, so a time ending
                    // 12:30:05:250 parses with 250 milliseconds, while a dot in that place raises
                    // FormatException.
                    Time = DateTime.ParseExact(spStr[4].Replace("\"", ""), "yyyy-MM-dd HH:mm:ss:fff", CultureInfo.InvariantCulture);
                    Value = float.Parse(spStr[5], CultureInfo.InvariantCulture);
                    // Field 6 is an integer count of milliseconds; for example 1500 gives a
                    // duration of 1.5 seconds.
                    Duration = TimeSpan.FromMilliseconds(int.Parse(spStr[6], CultureInfo.InvariantCulture));
                    FlucIdx = short.Parse(spStr[7], CultureInfo.InvariantCulture);
                    WaveIdx = short.Parse(spStr[8], CultureInfo.InvariantCulture);
                }

            }
            catch (FormatException)
            {
                // The fields after the malformed one keep their defaults; Wave and Rms are still
                // created below.
            }

            Rms = new BindingList<TrendEventRms>();
            Wave = new BindingList<TrendEventWave>();
        }

        /// <summary>
        /// Value is not set here, and Wave and Rms stay null, so a caller of this constructor must
        /// assign both lists before calling the add methods.
        /// </summary>
        public TrendEvent(int idx, Type type, InOut inOut, DateTime time, short timeMs, int duration, short flucIdx, short waveIdx)
        {
            Idx = idx;
            EventType = type;
            EventInOut = inOut;
            Time = time;
            Duration = TimeSpan.FromMilliseconds(duration);
            FlucIdx = flucIdx;
            WaveIdx = waveIdx;
        }

        public int Idx { get; set; }
        public DateTime Time { get; set; }
        public Type EventType { get; set; }
        public InOut EventInOut { get; set; }
        public TimeSpan Duration { get; set; }
        public float Value { get; set; }

        public short FlucIdx { get; set; }
        public short WaveIdx { get; set; }

        public BindingList<TrendEventWave> Wave { get; set; }
        public BindingList<TrendEventRms> Rms { get; set; }



        public event PropertyChangedEventHandler PropertyChanged;

        public enum InOut
        {
            In,
            Out
        };

        public enum Type
        {
            Swell,
            Dip,
            Interrupt,
            Transient
        };

        public void TrendEventWaveDataAdd(int idx, float val)
        {
            Wave.Add(new TrendEventWave() { Idx = idx, Val = val });
        }

        public void TrendEventRmsDataAdd(DateTime time, float val)
        {
            Rms.Add(new TrendEventRms() { Time = time, Val = val });
        }
        //이벤트 알림
        private void NotifyPropertyChanged(String name)
        {
            // The null check skips raising the event when there are no subscribers, since invoking
            // a null delegate would throw.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
    }

    /// <summary>
    /// One sample of the event waveform, keyed by its sample index.
    /// </summary>
    public class TrendEventWave : INotifyPropertyChanged
    {
        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(String name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion
        public int Idx { get; set; }
        public float Val { get; set; }

    }

    /// <summary>
    /// One RMS reading of the event, keyed by its timestamp.
    /// </summary>
    public class TrendEventRms : INotifyPropertyChanged
    {
        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(String name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion
        public DateTime Time { get; set; }
        public float Val { get; set; }

    }
}
