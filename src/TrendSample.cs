/*
 * Parses one comma-separated trend record into a sample of frequency, voltage, current, power,
 * power-factor and distortion values. It also feeds the shared progress display. A four-field
 * record with CNT in field 2 sets the progress maximum. A full record sets the progress value to
 * its record number. The timestamp is the log start passed in plus the record's relative seconds.
 * A record that is too short or fails to parse is kept, with later values at their defaults.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Text.RegularExpressions;

namespace sollavex {
    public class TrendSample : INotifyPropertyChanged {
        public TrendSample(DateTime dateTime, string data) {
            // Sec stays -1 when the record is not a full data line or its seconds field fails to
            // parse. This marks samples that carry no data.
            Sec = -1;
            string[] node = Regex.Split(data, ",");
            // The count line and the data line are mutually exclusive, because a 4-field record
            // can never reach the 34-field minimum below.
            if(node.Length == 4 && node[2] == "\"CNT\"") {
                Program.main.WaitWindowProgressMax = int.Parse(node[3], CultureInfo.InvariantCulture);
                Program.main.WaitWindowProgressVal = 0;
            }
            // Fields 1 and 2 are the record number and seconds, and 31 float values follow at
            // 3–33, so 34 fields are needed.
            if(node.Length >= 34){
                int i = 1;
                try{
                    //次の変数の値をString型で次の順に返す。
                    //相対時刻(秒), 周波数最大, 周波数最小, 周波数平均, 
                    //電圧最大, 電圧最小, 電圧平均, 電圧CYC値最大**, 電圧CYC値最小***,
                    //電流最大, 電流最小, 電流平均, 電流CYC値最大**, 電流CYC値最小***,
                    //瞬時電力最大, 瞬時電力最小, 瞬時電力平均, 皮相電力最大, 皮相電力最小, 皮相電力平均, 
                    //無効電力最大, 無効電力最小, 無効電力平均, 力率最大, 力率最小, 力率平均, 
                    //変位力率最大, 変位力率最小, 変位力率平均, 歪率最大, 歪率最小, 歪率平均
                    //(与えられる No. は、トレンドデータの収集データの個数以上となります)。

                    int no = int.Parse(node[i++], CultureInfo.InvariantCulture);
                    Sec = int.Parse(node[i++], CultureInfo.InvariantCulture);

                    // DateTime depends on Sec, so this line must stay after Sec is parsed. Sec 90
                    // gives a time 1 minute 30 seconds after the log start.
                    DateTime = dateTime.AddSeconds(Sec);

                    // Each quantity is read as a group in the order M, H, L, regardless of the
                    // order listed in the comment above.
                    FreqM = float.Parse(node[i++], CultureInfo.InvariantCulture);
                    FreqH = float.Parse(node[i++], CultureInfo.InvariantCulture);
                    FreqL = float.Parse(node[i++], CultureInfo.InvariantCulture);

                    VoltageRmsM = float.Parse(node[i++], CultureInfo.InvariantCulture);
                    VoltageRmsH = float.Parse(node[i++], CultureInfo.InvariantCulture);
                    VoltageRmsL = float.Parse(node[i++], CultureInfo.InvariantCulture);
                    // Voltage and current each take five fields: three RMS values followed by the
                    // two cycle values, H then L.
                    VoltageRmsCycleH = float.Parse(node[i++], CultureInfo.InvariantCulture);
                    VoltageRmsCycleL = float.Parse(node[i++], CultureInfo.InvariantCulture);

                    CurrentRmsM = float.Parse(node[i++], CultureInfo.InvariantCulture);
                    CurrentRmsH = float.Parse(node[i++], CultureInfo.InvariantCulture);
                    CurrentRmsL = float.Parse(node[i++], CultureInfo.InvariantCulture);
                    CurrentRmsCycleH = float.Parse(node[i++], CultureInfo.InvariantCulture);
                    CurrentRmsCycleL = float.Parse(node[i++], CultureInfo.InvariantCulture);

                    WattM = float.Parse(node[i++], CultureInfo.InvariantCulture);
                    WattH = float.Parse(node[i++], CultureInfo.InvariantCulture);
                    WattL = float.Parse(node[i++], CultureInfo.InvariantCulture);

                    VaM = float.Parse(node[i++], CultureInfo.InvariantCulture);
                    VaH = float.Parse(node[i++], CultureInfo.InvariantCulture);
                    VaL = float.Parse(node[i++], CultureInfo.InvariantCulture);

                    VarM = float.Parse(node[i++], CultureInfo.InvariantCulture);
                    VarH = float.Parse(node[i++], CultureInfo.InvariantCulture);
                    VarL = float.Parse(node[i++], CultureInfo.InvariantCulture);

                    PfM = float.Parse(node[i++], CultureInfo.InvariantCulture);
                    PfH = float.Parse(node[i++], CultureInfo.InvariantCulture);
                    PfL = float.Parse(node[i++], CultureInfo.InvariantCulture);

                    DpfM = float.Parse(node[i++], CultureInfo.InvariantCulture);
                    DpfH = float.Parse(node[i++], CultureInfo.InvariantCulture);
                    DpfL = float.Parse(node[i++], CultureInfo.InvariantCulture);

                    ThdfM = float.Parse(node[i++], CultureInfo.InvariantCulture);
                    ThdfH = float.Parse(node[i++], CultureInfo.InvariantCulture);
                    ThdfL = float.Parse(node[i++], CultureInfo.InvariantCulture);
                    // The progress value moves only after every field has parsed, so a failed
                    // record does not advance it.
                    Program.main.WaitWindowProgressVal = no;
                }
                catch(FormatException) {
                }
                catch(Exception) {
                }
            }
        }
        public int Sec { get; set; }
        public DateTime DateTime { get; set; }

        public float FreqM { get; set; }
        public float FreqH { get; set; }
        public float FreqL { get; set; }

        public float VoltageRmsM { get; set; }
        public float VoltageRmsH { get; set; }
        public float VoltageRmsL { get; set; }

        public float VoltageRmsCycleH { get; set; }
        public float VoltageRmsCycleL { get; set; }

        public float CurrentRmsM { get; set; }
        public float CurrentRmsH { get; set; }
        public float CurrentRmsL { get; set; }

        public float CurrentRmsCycleH { get; set; }
        public float CurrentRmsCycleL { get; set; }

        public float WattM { get; set; }
        public float WattH { get; set; }
        public float WattL { get; set; }

        public float VaM { get; set; }
        public float VaH { get; set; }
        public float VaL { get; set; }

        public float VarM { get; set; }
        public float VarH { get; set; }
        public float VarL { get; set; }

        public float PfM { get; set; }
        public float PfH { get; set; }
        public float PfL { get; set; }

        public float DpfM { get; set; }
        public float DpfH { get; set; }
        public float DpfL { get; set; }

        public float ThdfM { get; set; }
        public float ThdfH { get; set; }
        public float ThdfL { get; set; }

        #region "色々"

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string name) {
            if(PropertyChanged != null) {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion
    }
}
