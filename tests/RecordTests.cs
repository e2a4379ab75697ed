/*
 * Feeds hand-made instrument records to the parsing constructors of MeasVal, PhaseData,
 * TrendSample, TrendEvent and Trend, and checks the fields they fill. Fields builds numbered
 * values so that a value shows its position: the nth number is n+0.5. The tests also pin down what
 * happens with a short record, a bad number or time, and header records with index -1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace sollavex.Tests
{
    /// <summary>
    /// The records the instrument sends, as the program's data classes read them.
    /// </summary>
    public class RecordTests
    {
        private static string Fields(string head, int count)
        {
            // For example, Fields(head, 3) gives head followed by ",1.5,2.5,3.5".
            return head + string.Concat(Enumerable.Range(0, count).Select(i => "," + (i + 1) + ".5"));
        }

        [Fact]
        public void MeasValReadsThirtyFourFieldsOrNothing()
        {
            // The D tag, the time and 32 numbers make 34 fields. The last part of the time, after
            // a colon, is milliseconds.
            var value = new MeasVal(Fields("\"D\",\"2025-12-01 09:30:00:250\"", 32));
            Assert.Equal(new DateTime(2025, 12, 1, 9, 30, 0, 250), value.Time);
            // Values stay as the record's text. VoltageRms is the 1st number, VoltagePkLow the
            // 7th, CurrentRms the 12th, PowerActive the 23rd and PowerFactor the 26th.
            Assert.Equal("1.5", value.VoltageRms);
            Assert.Equal("7.5", value.VoltagePkLow);
            Assert.Equal("12.5", value.CurrentRms);
            Assert.Equal("23.5", value.PowerActive);
            Assert.Equal("26.5", value.PowerFactor);

            // With one field short, nothing is read: the values stay null and Time stays at
            // MinValue.
            var shortLine = new MeasVal(Fields("\"D\",\"2025-12-01 09:30:00:250\"", 31));
            Assert.Null(shortLine.VoltageRms);
            Assert.Equal(DateTime.MinValue, shortLine.Time);
            // A dot before the milliseconds does not fit the time format, so this throws instead
            // of reading nothing.
            Assert.Throws<FormatException>(() => new MeasVal(Fields("\"D\",\"2025-12-01 09:30:00.250\"", 32)));
        }

        /// <summary>
        /// 4 head fields, 9 per phase and 7 totals make 38 fields.
        /// </summary>
        private const string Phase = "\"P\",1,\"2025-12-01 10:00:00\",3P4W," +
            "\"V1\",220.1,2.1,\"A1\",10.2,3.4,\"W1\",2150.3,0.95," +
            "\"V2\",221.0,2.2,\"A2\",11.0,3.1,\"W2\",2200.0,0.94," +
            "\"V3\",219.5,2.0,\"A3\",9.8,3.3,\"W3\",2100.0,0.93," +
            "\"W\",6450.3,\"VA\",6850.0,0.94,1.2,8.5";

        [Fact]
        public void PhaseDataReadsThirtyEightFields()
        {
            var data = new PhaseData(Phase);
            Assert.Equal(1, data.Idx);
            Assert.Equal(new DateTime(2025, 12, 1, 10, 0, 0), data.time);
            Assert.True(data.mode3p4w);
            // Label fields are kept as text (ValV, ValAllVa) and numbers as floats. A and PfW are
            // indexed by phase from 0.
            Assert.Equal("V2", data.ValV[1]);
            Assert.Equal(9.8f, data.A[2]);
            Assert.Equal(0.93f, data.PfW[2]);
            Assert.Equal("VA", data.ValAllVa);
            Assert.Equal(6450.3f, data.AllW);
            // AllW is the 33rd field, AllPf the 36th and ImvalA the 38th.
            Assert.Equal(0.94f, data.AllPf);
            Assert.Equal(8.5f, data.ImvalA);

            Assert.False(new PhaseData(Phase.Replace("3P4W", "3P3W")).mode3p4w);
            // Cutting off the last field leaves 37, so the record is not read at all and Idx stays
            // 0.
            Assert.Equal(0, new PhaseData(Phase.Substring(0, Phase.LastIndexOf(','))).Idx);

            // A bad number stops the reading there: what came before is kept, the rest stays at its default.
            var bad = new PhaseData(Phase.Replace("11.0", "x"));
            // 11.0 is A2's value. V2's 221.0 comes before it and is kept, A[1] stays 0, and the
            // third phase's label is never reached.
            Assert.Equal(220.1f, bad.V[0]);
            Assert.Equal(221.0f, bad.V[1]);
            Assert.Equal(0f, bad.A[1]);
            Assert.Null(bad.ValV[2]);
        }

        [Fact]
        public void TrendSampleTakesSecondsFromTheLogStartAndSkipsShortLines()
        {
            var start = new DateTime(2025, 12, 1, 9, 30, 0);
            var sample = new TrendSample(start, Fields("\"T\",4,90", 31));
            // The third field is seconds since the log start, and DateTime adds them to the given
            // start.
            Assert.Equal(90, sample.Sec);
            Assert.Equal(start.AddSeconds(90), sample.DateTime);
            // After the three head fields come 31 numbers. FreqM is the first, VoltageRmsM the
            // fourth and ThdfL the last.
            Assert.Equal(1.5f, sample.FreqM);
            Assert.Equal(4.5f, sample.VoltageRmsM);
            Assert.Equal(31.5f, sample.ThdfL);

            // A record one number short and a -1 RANGE header both give Sec -1.
            Assert.Equal(-1, new TrendSample(start, Fields("\"T\",4,90", 30)).Sec);
            Assert.Equal(-1, new TrendSample(start, "\"T\",-1,\"RANGE\",400,5,2000,\"2025-12-01 09:30:00\"").Sec);
        }

        [Fact]
        public void TrendSampleCountHeaderSetsTheProgressMaximum()
        {
            var form = Ui.StartProgram();
            // A CNT header reaches the running Form1: it sets the wait window's progress maximum
            // to the count and the value to 0. That is why the test starts the program first.
            var header = new TrendSample(DateTime.Now, "\"T\",-1,\"CNT\",30");
            Assert.Equal(-1, header.Sec);
            Assert.Equal(30, form.WaitWindowProgressMax);
            Assert.Equal(0, form.WaitWindowProgressVal);
            Ui.Run(form.Close);
        }

        [Fact]
        public void TrendEventReadsTypeDirectionTimeAndDuration()
        {
            // The fields are index, type, direction, time with milliseconds, value, duration in
            // milliseconds (1500 gives 1.5 s), then FlucIdx and WaveIdx.
            var swell = new TrendEvent("\"E\",2,\"SWELL\",\"OUT\",\"2025-12-01 09:31:00:125\",245.5,1500,3,-1");
            Assert.Equal(2, swell.Idx);
            Assert.Equal(TrendEvent.Type.Swell, swell.EventType);
            Assert.Equal(TrendEvent.InOut.Out, swell.EventInOut);
            Assert.Equal(new DateTime(2025, 12, 1, 9, 31, 0, 125), swell.Time);
            Assert.Equal(245.5f, swell.Value);
            Assert.Equal(TimeSpan.FromSeconds(1.5), swell.Duration);
            Assert.Equal(3, swell.FlucIdx);
            Assert.Equal(-1, swell.WaveIdx);
            Assert.NotNull(swell.Wave);

            Assert.Equal(TrendEvent.Type.Dip, new TrendEvent("\"E\",0,\"DIP\",\"IN\",\"2025-12-01 09:31:00:125\",1,1,1,1").EventType);
            // INRRUPT is the spelling that maps to Interrupt.
            Assert.Equal(TrendEvent.Type.Interrupt, new TrendEvent("\"E\",0,\"INRRUPT\",\"IN\",\"2025-12-01 09:31:00:125\",1,1,1,1").EventType);
            Assert.Equal(TrendEvent.Type.Transient, new TrendEvent("\"E\",0,\"TRANSIENT\",\"IN\",\"2025-12-01 09:31:00:125\",1,1,1,1").EventType);

            // The CNT header takes index -1 and still gets an Rms list.
            var count = new TrendEvent("\"E\",-1,\"CNT\",5");
            Assert.Equal(-1, count.Idx);
            Assert.NotNull(count.Rms);

            // A record that does not parse still gets its captures, so they can be downloaded into it.
            var malformed = new TrendEvent("\"E\",0,\"DIP\",\"IN\",\"2025-12-01 09:31:00\",1,1,1,1");
            Assert.NotNull(malformed.Rms);
            Assert.NotNull(malformed.Wave);
        }

        [Fact]
        public void TrendStartTimeComesFromThePath()
        {
            // The two folders after /log give the start: 251201 and 093000 become 2025-12-01
            // 09:30:00.
            var trend = new Trend("/log/251201/093000/LOG_A");
            Assert.Equal(new DateTime(2025, 12, 1, 9, 30, 0), trend.Time);
            Assert.Equal("/log/251201/093000/LOG_A", trend.Path);
            Assert.NotNull(trend.Data);

            // A folder that holds no valid time leaves the start time unset, and the log is still kept.
            var undated = new Trend("/log/251301/093000/LOG_A");
            Assert.Equal("/log/251301/093000/LOG_A", undated.Path);
            Assert.NotNull(undated.Data);
        }

        [Fact]
        public void ListToDataTableHasAColumnPerPropertyAndARowPerItem()
        {
            var samples = new List<InrushSample>
            {
                new InrushSample(new DateTime(2025, 12, 1), 1.5f),
                new InrushSample(new DateTime(2025, 12, 2), 2.5f)
            };
            // The table has one column per InrushSample property, typed as that property (Val is
            // float), and one row per item.
            var table = Trend.ListToDataTable(samples);
            Assert.Equal(new[] { "Time", "Val" }, table.Columns.Cast<System.Data.DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(typeof(float), table.Columns["Val"].DataType);
            Assert.Equal(2, table.Rows.Count);
            Assert.Equal(2.5f, table.Rows[1]["Val"]);
        }

        [Fact]
        public void EventFromDecodedValuesTakesWaveSamples()
        {
            var time = new DateTime(2025, 12, 1, 9, 31, 0);
            // The duration argument is in milliseconds: 2500 gives 2.5 s.
            var trendEvent = new TrendEvent(3, TrendEvent.Type.Dip, TrendEvent.InOut.In, time, 0, 2500, 1, 2);
            Assert.Equal(TimeSpan.FromMilliseconds(2500), trendEvent.Duration);
            Assert.Equal(TrendEvent.Type.Dip, trendEvent.EventType);
            Assert.Equal(2, trendEvent.WaveIdx);

            // The test gives the event a new list, so the count covers only the two samples added.
            // Each sample keeps its value, negatives included.
            trendEvent.Wave = new System.ComponentModel.BindingList<TrendEventWave>();
            trendEvent.TrendEventWaveDataAdd(0, 311.1f);
            trendEvent.TrendEventWaveDataAdd(1, -311.1f);
            Assert.Equal(2, trendEvent.Wave.Count);
            Assert.Equal(-311.1f, trendEvent.Wave[1].Val);
        }
    }
}
