using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace sollavex
{
    /// <summary>
    /// Asks for the facility capacity and writes one snapshot slot's power-quality record sheet
    /// (전원품질 측정기록표) to an .xls workbook.
    /// </summary>
    public class ExportPhaseData : Form
    {
        private readonly PhaseData _phaseData;

        private Label labelCapacity;
        private NumericUpDown numericUpDownCapacity;
        private Button buttonSave;
        private Button buttonCancel;

        public ExportPhaseData(PhaseData phaseData)
        {
            _phaseData = phaseData;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            labelCapacity = new Label { Text = "Facility capacity [W]:", Location = new Point(12, 15), AutoSize = true };
            // In W, like PhaseData.AllW, which it is compared with.
            numericUpDownCapacity = new NumericUpDown
            {
                Location = new Point(12, 38), Width = 236, Maximum = 1000000000, Increment = 1000, ThousandsSeparator = true
            };
            buttonSave = new Button { Text = "Save", Location = new Point(92, 76), Width = 75 };
            buttonSave.Click += buttonSave_Click;
            buttonCancel = new Button { Text = "Cancel", Location = new Point(173, 76), Width = 75, DialogResult = DialogResult.Cancel };

            Text = "Export 3 Phase Measurement Data";
            ClientSize = new Size(260, 111);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            AcceptButton = buttonSave;
            CancelButton = buttonCancel;
            Controls.AddRange(new Control[] { labelCapacity, numericUpDownCapacity, buttonSave, buttonCancel });
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            var saveFileDialog = new SaveFileDialog
            {
                FileName = "PowerQuality_" + _phaseData.Idx + ".xls",
                Filter = "xls files (*.xls)|*.xls",
                RestoreDirectory = true
            };
            if (saveFileDialog.ShowDialog() != DialogResult.OK)
                return;
            try
            {
                MakeSheet(saveFileDialog.FileName, (float)numericUpDownCapacity.Value);
            }
            catch (DirectoryNotFoundException)
            {
                MessageBox.Show(Properties.Resources.The_path_is_incorrect_);
                return;
            }
            catch (IOException)
            {
                MessageBox.Show(Properties.Resources.The_file_is_in_use_);
                return;
            }
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Current imbalance (ImvalA, %) of at most 30 % is 적합.
        /// </summary>
        public static bool ImbalanceOk(float imbalance)
        {
            return imbalance <= 30f;
        }

        /// <summary>
        /// The power factor comes as the instrument sends it, a ratio (0.94 is 94 %); at least
        /// 0.9 is 적합. It is compared as a ratio so that 0.9 itself passes.
        /// </summary>
        public static bool PowerFactorOk(float powerFactor)
        {
            return powerFactor >= 0.9f;
        }

        /// <summary>
        /// Total power (W) of at most the facility capacity (W) is 적합.
        /// </summary>
        public static bool PowerOk(float watts, float capacity)
        {
            return watts <= capacity;
        }

        /// <summary>
        /// Writes the record sheet as sheet PowerQuality of the workbook at path (an existing file
        /// is replaced). capacity is in W. Every cell is text: column Item holds the line's label,
        /// Value1 to Value6 its values.
        /// </summary>
        public void MakeSheet(string path, float capacity)
        {
            var d = _phaseData;
            var none = Properties.Resources.ExportPhaseData_MakeSheet_;
            var imbalanceOk = ImbalanceOk(d.ImvalA);
            var powerFactorOk = PowerFactorOk(d.AllPf);
            var powerOk = PowerOk(d.AllW, capacity);

            var rows = new List<string[]>
            {
                new[] { Properties.Resources.ExportPhaseData_MakeSheet_전원품질_측정기록표, d.time.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture), d.mode3p4w ? "3P4W" : "3P3W" },
                new[] { Properties.Resources.ExportPhaseData_MakeSheet__설비용량__, Num(capacity), "W" },
                new[]
                {
                    Properties.Resources.ExportPhaseData_MakeSheet_구분, Properties.Resources.ExportPhaseData_MakeSheet_전압, "THD",
                    Properties.Resources.ExportPhaseData_MakeSheet_전류, "THD", Properties.Resources.ExportPhaseData_MakeSheet_전력,
                    Properties.Resources.ExportPhaseData_MakeSheet_역률
                }
            };
            for (var p = 0; p < 3; p++)
                rows.Add(new[] { (p + 1).ToString(CultureInfo.InvariantCulture), Num(d.V[p]), Num(d.ThdV[p]), Num(d.A[p]), Num(d.ThdA[p]), Num(d.W[p]), Num(d.PfW[p]) });
            rows.Add(new[] { d.ValAllW ?? none, none, none, none, none, Num(d.AllW), Num(d.AllPf) });
            rows.Add(new[] { Properties.Resources.ExportPhaseData_MakeSheet_불평형률, Num(d.ImvalV), none, Num(d.ImvalA), none, none, none });
            rows.Add(new[] { Properties.Resources.ExportPhaseData_MakeSheet__비고__전압전류에_함유된_THD는_참고값임 });
            rows.Add(new[]
            {
                Properties.Resources.ExportPhaseData_MakeSheet_전원품질_분석, Properties.Resources.ExportPhaseData_MakeSheet_기준,
                Properties.Resources.ExportPhaseData_MakeSheet_결과, "", "", Properties.Resources.ExportPhaseData_MakeSheet_판정
            });
            rows.Add(new[]
            {
                Properties.Resources.ExportPhaseData_MakeSheet_1전류불평형, Properties.Resources.ExportPhaseData_MakeSheet__30__이하,
                Properties.Resources.ExportPhaseData_MakeSheet_전류불평형___, Num(d.ImvalA),
                imbalanceOk ? Properties.Resources.ExportPhaseData_MakeSheet__30__이하 : Properties.Resources.ExportPhaseData_MakeSheet__30__초과,
                Verdict(imbalanceOk)
            });
            rows.Add(new[]
            {
                Properties.Resources.ExportPhaseData_MakeSheet_2역률, Properties.Resources.ExportPhaseData_MakeSheet__90__이상,
                Properties.Resources.ExportPhaseData_MakeSheet_역률___, (d.AllPf * 100).ToString("0.0", CultureInfo.InvariantCulture),
                powerFactorOk ? Properties.Resources.ExportPhaseData_MakeSheet__90__이상 : Properties.Resources.ExportPhaseData_MakeSheet__90__미만,
                Verdict(powerFactorOk)
            });
            rows.Add(new[]
            {
                Properties.Resources.ExportPhaseData_MakeSheet_3최대전력, Properties.Resources.ExportPhaseData_MakeSheet_설비용량기준_이하,
                Properties.Resources.ExportPhaseData_MakeSheet_최대전력, Num(d.AllW),
                powerOk ? Properties.Resources.ExportPhaseData_MakeSheet_설비용량기준_이하 : Properties.Resources.ExportPhaseData_MakeSheet_설비용량기준_초과,
                Verdict(powerOk)
            });
            rows.Add(new[] { Properties.Resources.ExportPhaseData_MakeSheet___종합의견, Verdict(imbalanceOk && powerFactorOk && powerOk) });

            // The old file is replaced, so CREATE TABLE meets no sheet of the same name.
            File.Delete(path);
            // Drops the ".xls"; the provider adds it back, as in the other exports.
            var excelCon = new OleDbConnection(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + path.Remove(path.Length - 4, 4) + @";Extended Properties=Excel 8.0");
            excelCon.Open();
            new OleDbCommand(@"CREATE TABLE PowerQuality(Item CHAR(255), Value1 CHAR(255), Value2 CHAR(255), Value3 CHAR(255), " +
                @"Value4 CHAR(255), Value5 CHAR(255), Value6 CHAR(255));", excelCon).ExecuteNonQuery();
            foreach (var row in rows)
            {
                var command = new OleDbCommand(@"INSERT INTO PowerQuality VALUES(?,?,?,?,?,?,?)", excelCon);
                for (var i = 0; i < 7; i++)
                    command.Parameters.AddWithValue("@Value" + i, i < row.Length ? row[i] ?? "" : "");
                command.ExecuteNonQuery();
            }
            excelCon.Close();
        }

        private static string Verdict(bool ok)
        {
            return ok ? Properties.Resources.ExportPhaseData_MakeSheet_적합 : Properties.Resources.ExportPhaseData_MakeSheet_요주의;
        }

        private static string Num(float value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }
    }
}
