/*
 * Builds a phase record with a chosen total power factor and current imbalance, and makes the
 * PowerQuality sheet from it on the UI thread. It then reads the saved workbook back to pick out
 * the three item judgements and the overall opinion. Each case moves one input just past its limit
 * to show where its judgement turns.
 */
using System.IO;
using System.Linq;
using sollavex.Properties;
using Xunit;

namespace sollavex.Tests
{
    public class PhaseSheetTests
    {
        /// <summary>
        /// {0} fills in the total power factor and {1} the current imbalance. The three phase
        /// powers add up to 6450.2.
        /// </summary>
        private const string Phase = "\"P\",1,\"2025-12-01 11:05:42\",3P4W," +
            "\"V1\",220.1,2.1,\"A1\",10.2,3.4,\"W1\",2150.3,0.95," +
            "\"V2\",219.4,2.3,\"A2\",11.0,3.9,\"W2\",2302.8,0.94," +
            "\"V3\",221.0,2.0,\"A3\",9.6,3.1,\"W3\",1997.1,0.96," +
            "\"W\",6450.2,\"VA\",6800.1,{0},1.2,{1}";

        /// <summary>
        /// The judgements of the sheet: current imbalance, power factor, maximum power, and the overall opinion.
        /// </summary>
        private static string[] Judgements(string powerFactor, string imbalance, float capacity)
        {
            var path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xls");
            // The sheet is a form: made on the UI thread, as the snapshot slot's menu makes it.
            Ui.Run(() => new ExportPhaseData(new PhaseData(string.Format(Phase, powerFactor, imbalance))).MakeSheet(path, capacity));
            var rows = Workbook.Read(path, "PowerQuality");
            // Item judgements are in column 5 of the rows named by the resource texts. The overall
            // opinion is in column 1 of its own row.
            return new[]
            {
                (string)rows.Single(r => (string)r[0] == Resources.ExportPhaseData_MakeSheet_1전류불평형)[5],
                (string)rows.Single(r => (string)r[0] == Resources.ExportPhaseData_MakeSheet_2역률)[5],
                (string)rows.Single(r => (string)r[0] == Resources.ExportPhaseData_MakeSheet_3최대전력)[5],
                (string)rows.Single(r => (string)r[0] == Resources.ExportPhaseData_MakeSheet___종합의견)[1]
            };
        }

        [Fact]
        public void EachJudgementTurnsAtItsLimit()
        {
            var ok = Resources.ExportPhaseData_MakeSheet_적합;
            var bad = Resources.ExportPhaseData_MakeSheet_요주의;
            // Each limit is inclusive. Imbalance 30 and power factor 0.90 pass, while 30.1 and
            // 0.89 fail. A capacity of 6450.2, equal to the total power, passes, and 6000 fails.
            // Any failing item gives the overall opinion the failing text too.
            Assert.Equal(new[] { ok, ok, ok, ok }, Judgements("0.90", "30", 6450.2f));
            Assert.Equal(new[] { bad, ok, ok, bad }, Judgements("0.90", "30.1", 6450.2f));
            Assert.Equal(new[] { ok, bad, ok, bad }, Judgements("0.89", "30", 6450.2f));
            Assert.Equal(new[] { ok, ok, bad, bad }, Judgements("0.90", "30", 6000f));
        }
    }
}
