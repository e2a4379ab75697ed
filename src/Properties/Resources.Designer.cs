namespace sollavex.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("sollavex.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string _2역률 {
            get {
                return ResourceManager.GetString("2역률", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap about {
            get {
                object obj = ResourceManager.GetObject("about", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string ConnectDock_buttonConnect_Click_Connect {
            get {
                return ResourceManager.GetString("ConnectDock_buttonConnect_Click_Connect", resourceCulture);
            }
        }
        
        internal static string ConnectDock_buttonConnect_Click_Connect_to_device_failed_ {
            get {
                return ResourceManager.GetString("ConnectDock_buttonConnect_Click_Connect_to_device_failed_", resourceCulture);
            }
        }
        
        internal static string ConnectDock_buttonConnect_Click_Disconnect {
            get {
                return ResourceManager.GetString("ConnectDock_buttonConnect_Click_Disconnect", resourceCulture);
            }
        }
        
        internal static string ExportPhaseData_MakeSheet_ {
            get {
                return ResourceManager.GetString("ExportPhaseData_MakeSheet_", resourceCulture);
            }
        }
        
        internal static string ExportPhaseData_MakeSheet___종합의견 {
            get {
                return ResourceManager.GetString("ExportPhaseData_MakeSheet___종합의견", resourceCulture);
            }
        }
        
        internal static string ExportPhaseData_MakeSheet__30__이하 {
            get {
                return ResourceManager.GetString("ExportPhaseData_MakeSheet__30__이하", resourceCulture);
            }
        }
        
        internal static string ExportPhaseData_MakeSheet__30__초과 {
            get {
                return ResourceManager.GetString("ExportPhaseData_MakeSheet__30__초과", resourceCulture);
            }
        }
        
        internal static string ExportPhaseData_MakeSheet__90__미만 {
            get {
                return ResourceManager.GetString("ExportPhaseData_MakeSheet__90__미만", resourceCulture);
            }
        }
        
        internal static string ExportPhaseData_MakeSheet__90__이상 {
            get {
                return ResourceManager.GetString("ExportPhaseData_MakeSheet__90__이상", resourceCulture);
            }
        }
        
        internal static string ExportPhaseData_MakeSheet__비고__전압전류에_함유된_THD는_참고값임 {
            get {
                return ResourceManager.GetString("ExportPhaseData_MakeSheet__비고__전압전류에_함유된_THD는_참고값임", resourceCulture);
            }
        }
        
        internal static string ExportPhaseData_MakeSheet__설비용량__ {
            get {
                return ResourceManager.GetString("ExportPhaseData_MakeSheet__설비용량__", resourceCulture);
            }
        }
        
        internal static string ExportPhaseData_MakeSheet_1전류불평형 {
            get {
                return ResourceManager.GetString("ExportPhaseData_MakeSheet_1전류불평형", resourceCulture);
            }
        }
        
        internal static string ExportPhaseData_MakeSheet_2역률 {
            get {
                return ResourceManager.GetString("ExportPhaseData_MakeSheet_2역률", resourceCulture);
            }
        }
        
        internal static string ExportPhaseData_MakeSheet_3최대전력 {
            get {
                return ResourceManager.GetString("ExportPhaseData_MakeSheet_3최대전력", resourceCulture);
            }
        }
        
        internal static string ExportPhaseData_MakeSheet_결과 {
            get {
                return ResourceManager.GetString("ExportPhaseData_MakeSheet_결과", resourceCulture);
            }
        }
        
        internal static string ExportPhaseData_MakeSheet_구분 {
            get {
                return ResourceManager.GetString("ExportPhaseData_MakeSheet_구분", resourceCulture);
            }
        }
        
        internal static string ExportPhaseData_MakeSheet_기준 {
            get {
                return ResourceManager.GetString("ExportPhaseData_MakeSheet_기준", resourceCulture);
            }
        }
        
        internal static string ExportPhaseData_MakeSheet_불평형률 {
            get {
                return ResourceManager.GetString("ExportPhaseData_MakeSheet_불평형률", resourceCulture);
            }
        }
        
        internal static string ExportPhaseData_MakeSheet_설비용량기준_이하 {
            get {
                return ResourceManager.GetString("ExportPhaseData_MakeSheet_설비용량기준_이하", resourceCulture);
            }
        }
        
        internal static string ExportPhaseData_MakeSheet_설비용량기준_초과 {
            get {
                return ResourceManager.GetString("ExportPhaseData_MakeSheet_설비용량기준_초과", resourceCulture);
            }
        }
        
        internal static string ExportPhaseData_MakeSheet_역률 {
            get {
                return ResourceManager.GetString("ExportPhaseData_MakeSheet_역률", resourceCulture);
            }
        }
        
        internal static string ExportPhaseData_MakeSheet_역률___ {
            get {
                return ResourceManager.GetString("ExportPhaseData_MakeSheet_역률___", resourceCulture);
            }
        }
        
        internal static string ExportPhaseData_MakeSheet_요주의 {
            get {
                return ResourceManager.GetString("ExportPhaseData_MakeSheet_요주의", resourceCulture);
            }
        }
        
        internal static string ExportPhaseData_MakeSheet_적합 {
            get {
                return ResourceManager.GetString("ExportPhaseData_MakeSheet_적합", resourceCulture);
            }
        }
        
        internal static string ExportPhaseData_MakeSheet_전력 {
            get {
                return ResourceManager.GetString("ExportPhaseData_MakeSheet_전력", resourceCulture);
            }
        }
        
        internal static string ExportPhaseData_MakeSheet_전류 {
            get {
                return ResourceManager.GetString("ExportPhaseData_MakeSheet_전류", resourceCulture);
            }
        }
        
        internal static string ExportPhaseData_MakeSheet_전류불평형___ {
            get {
                return ResourceManager.GetString("ExportPhaseData_MakeSheet_전류불평형___", resourceCulture);
            }
        }
        
        internal static string ExportPhaseData_MakeSheet_전압 {
            get {
                return ResourceManager.GetString("ExportPhaseData_MakeSheet_전압", resourceCulture);
            }
        }
        
        internal static string ExportPhaseData_MakeSheet_전원품질_분석 {
            get {
                return ResourceManager.GetString("ExportPhaseData_MakeSheet_전원품질_분석", resourceCulture);
            }
        }
        
        internal static string ExportPhaseData_MakeSheet_전원품질_측정기록표 {
            get {
                return ResourceManager.GetString("ExportPhaseData_MakeSheet_전원품질_측정기록표", resourceCulture);
            }
        }
        
        internal static string ExportPhaseData_MakeSheet_최대전력 {
            get {
                return ResourceManager.GetString("ExportPhaseData_MakeSheet_최대전력", resourceCulture);
            }
        }
        
        internal static string ExportPhaseData_MakeSheet_판정 {
            get {
                return ResourceManager.GetString("ExportPhaseData_MakeSheet_판정", resourceCulture);
            }
        }
        
        internal static string Form1_VersionVerify_ {
            get {
                return ResourceManager.GetString("Form1_VersionVerify_", resourceCulture);
            }
        }
        
        internal static string Form1_VersionVerify_Can_not_check_the_version_of_the_device_ {
            get {
                return ResourceManager.GetString("Form1_VersionVerify_Can_not_check_the_version_of_the_device_", resourceCulture);
            }
        }
        
        internal static string InrushDock_InitializeDataGrid_Amps {
            get {
                return ResourceManager.GetString("InrushDock_InitializeDataGrid_Amps", resourceCulture);
            }
        }
        
        internal static string SnapshotDock_contextMenuStrip1_Opening_Download {
            get {
                return ResourceManager.GetString("SnapshotDock_contextMenuStrip1_Opening_Download", resourceCulture);
            }
        }
        
        internal static string SnapshotDock_contextMenuStrip1_Opening_Refresh {
            get {
                return ResourceManager.GetString("SnapshotDock_contextMenuStrip1_Opening_Refresh", resourceCulture);
            }
        }
        
        internal static string The_file_is_in_use_ {
            get {
                return ResourceManager.GetString("The_file_is_in_use_", resourceCulture);
            }
        }
        
        internal static string The_path_is_incorrect_ {
            get {
                return ResourceManager.GetString("The_path_is_incorrect_", resourceCulture);
            }
        }
        
        internal static string There_is_no_data_ {
            get {
                return ResourceManager.GetString("There_is_no_data_", resourceCulture);
            }
        }
        
        internal static string TrendDock_InitializeDataGridEvent__ {
            get {
                return ResourceManager.GetString("TrendDock_InitializeDataGridEvent__", resourceCulture);
            }
        }
        
        internal static string TrendDock_InitializeDataGridEvent_Duration {
            get {
                return ResourceManager.GetString("TrendDock_InitializeDataGridEvent_Duration", resourceCulture);
            }
        }
        
        internal static string TrendDock_InitializeDataGridEvent_In_Out {
            get {
                return ResourceManager.GetString("TrendDock_InitializeDataGridEvent_In_Out", resourceCulture);
            }
        }
        
        internal static string TrendDock_InitializeDataGridEvent_Type {
            get {
                return ResourceManager.GetString("TrendDock_InitializeDataGridEvent_Type", resourceCulture);
            }
        }
        
        internal static string TrendDock_InitializeDataGridEventWave_Value {
            get {
                return ResourceManager.GetString("TrendDock_InitializeDataGridEventWave_Value", resourceCulture);
            }
        }
        
        internal static string TrendDock_InitializeDataGridSpreadsheet__1_2_Amps_Max {
            get {
                return ResourceManager.GetString("TrendDock_InitializeDataGridSpreadsheet__1_2_Amps_Max", resourceCulture);
            }
        }
        
        internal static string TrendDock_InitializeDataGridSpreadsheet__1_2_Amps_Min {
            get {
                return ResourceManager.GetString("TrendDock_InitializeDataGridSpreadsheet__1_2_Amps_Min", resourceCulture);
            }
        }
        
        internal static string TrendDock_InitializeDataGridSpreadsheet__1_2_Volt_Max {
            get {
                return ResourceManager.GetString("TrendDock_InitializeDataGridSpreadsheet__1_2_Volt_Max", resourceCulture);
            }
        }
        
        internal static string TrendDock_InitializeDataGridSpreadsheet__1_2_Volt_Min {
            get {
                return ResourceManager.GetString("TrendDock_InitializeDataGridSpreadsheet__1_2_Volt_Min", resourceCulture);
            }
        }
        
        internal static string TrendDock_InitializeDataGridSpreadsheet_Amps_Max {
            get {
                return ResourceManager.GetString("TrendDock_InitializeDataGridSpreadsheet_Amps_Max", resourceCulture);
            }
        }
        
        internal static string TrendDock_InitializeDataGridSpreadsheet_Amps_Mean {
            get {
                return ResourceManager.GetString("TrendDock_InitializeDataGridSpreadsheet_Amps_Mean", resourceCulture);
            }
        }
        
        internal static string TrendDock_InitializeDataGridSpreadsheet_Amps_Min {
            get {
                return ResourceManager.GetString("TrendDock_InitializeDataGridSpreadsheet_Amps_Min", resourceCulture);
            }
        }
        
        internal static string TrendDock_InitializeDataGridSpreadsheet_DPF_Max {
            get {
                return ResourceManager.GetString("TrendDock_InitializeDataGridSpreadsheet_DPF_Max", resourceCulture);
            }
        }
        
        internal static string TrendDock_InitializeDataGridSpreadsheet_DPF_Mean {
            get {
                return ResourceManager.GetString("TrendDock_InitializeDataGridSpreadsheet_DPF_Mean", resourceCulture);
            }
        }
        
        internal static string TrendDock_InitializeDataGridSpreadsheet_DPF_Min {
            get {
                return ResourceManager.GetString("TrendDock_InitializeDataGridSpreadsheet_DPF_Min", resourceCulture);
            }
        }
        
        internal static string TrendDock_InitializeDataGridSpreadsheet_Freq_Max {
            get {
                return ResourceManager.GetString("TrendDock_InitializeDataGridSpreadsheet_Freq_Max", resourceCulture);
            }
        }
        
        internal static string TrendDock_InitializeDataGridSpreadsheet_Freq_Mean {
            get {
                return ResourceManager.GetString("TrendDock_InitializeDataGridSpreadsheet_Freq_Mean", resourceCulture);
            }
        }
        
        internal static string TrendDock_InitializeDataGridSpreadsheet_Freq_Min {
            get {
                return ResourceManager.GetString("TrendDock_InitializeDataGridSpreadsheet_Freq_Min", resourceCulture);
            }
        }
        
        internal static string TrendDock_InitializeDataGridSpreadsheet_PF_Max {
            get {
                return ResourceManager.GetString("TrendDock_InitializeDataGridSpreadsheet_PF_Max", resourceCulture);
            }
        }
        
        internal static string TrendDock_InitializeDataGridSpreadsheet_PF_Mean {
            get {
                return ResourceManager.GetString("TrendDock_InitializeDataGridSpreadsheet_PF_Mean", resourceCulture);
            }
        }
        
        internal static string TrendDock_InitializeDataGridSpreadsheet_PF_Min {
            get {
                return ResourceManager.GetString("TrendDock_InitializeDataGridSpreadsheet_PF_Min", resourceCulture);
            }
        }
        
        internal static string TrendDock_InitializeDataGridSpreadsheet_Seconds {
            get {
                return ResourceManager.GetString("TrendDock_InitializeDataGridSpreadsheet_Seconds", resourceCulture);
            }
        }
        
        internal static string TrendDock_InitializeDataGridSpreadsheet_THD_Max {
            get {
                return ResourceManager.GetString("TrendDock_InitializeDataGridSpreadsheet_THD_Max", resourceCulture);
            }
        }
        
        internal static string TrendDock_InitializeDataGridSpreadsheet_THD_Mean {
            get {
                return ResourceManager.GetString("TrendDock_InitializeDataGridSpreadsheet_THD_Mean", resourceCulture);
            }
        }
        
        internal static string TrendDock_InitializeDataGridSpreadsheet_THD_Min {
            get {
                return ResourceManager.GetString("TrendDock_InitializeDataGridSpreadsheet_THD_Min", resourceCulture);
            }
        }
        
        internal static string TrendDock_InitializeDataGridSpreadsheet_Time {
            get {
                return ResourceManager.GetString("TrendDock_InitializeDataGridSpreadsheet_Time", resourceCulture);
            }
        }
        
        internal static string TrendDock_InitializeDataGridSpreadsheet_VA_Max {
            get {
                return ResourceManager.GetString("TrendDock_InitializeDataGridSpreadsheet_VA_Max", resourceCulture);
            }
        }
        
        internal static string TrendDock_InitializeDataGridSpreadsheet_VA_Mean {
            get {
                return ResourceManager.GetString("TrendDock_InitializeDataGridSpreadsheet_VA_Mean", resourceCulture);
            }
        }
        
        internal static string TrendDock_InitializeDataGridSpreadsheet_VA_Min {
            get {
                return ResourceManager.GetString("TrendDock_InitializeDataGridSpreadsheet_VA_Min", resourceCulture);
            }
        }
        
        internal static string TrendDock_InitializeDataGridSpreadsheet_VAR_Max {
            get {
                return ResourceManager.GetString("TrendDock_InitializeDataGridSpreadsheet_VAR_Max", resourceCulture);
            }
        }
        
        internal static string TrendDock_InitializeDataGridSpreadsheet_VAR_Mean {
            get {
                return ResourceManager.GetString("TrendDock_InitializeDataGridSpreadsheet_VAR_Mean", resourceCulture);
            }
        }
        
        internal static string TrendDock_InitializeDataGridSpreadsheet_VAR_Min {
            get {
                return ResourceManager.GetString("TrendDock_InitializeDataGridSpreadsheet_VAR_Min", resourceCulture);
            }
        }
        
        internal static string TrendDock_InitializeDataGridSpreadsheet_Volt_Max {
            get {
                return ResourceManager.GetString("TrendDock_InitializeDataGridSpreadsheet_Volt_Max", resourceCulture);
            }
        }
        
        internal static string TrendDock_InitializeDataGridSpreadsheet_Volt_Mean {
            get {
                return ResourceManager.GetString("TrendDock_InitializeDataGridSpreadsheet_Volt_Mean", resourceCulture);
            }
        }
        
        internal static string TrendDock_InitializeDataGridSpreadsheet_Volt_Min {
            get {
                return ResourceManager.GetString("TrendDock_InitializeDataGridSpreadsheet_Volt_Min", resourceCulture);
            }
        }
        
        internal static string TrendDock_InitializeDataGridSpreadsheet_Watt_Max {
            get {
                return ResourceManager.GetString("TrendDock_InitializeDataGridSpreadsheet_Watt_Max", resourceCulture);
            }
        }
        
        internal static string TrendDock_InitializeDataGridSpreadsheet_Watt_Mean {
            get {
                return ResourceManager.GetString("TrendDock_InitializeDataGridSpreadsheet_Watt_Mean", resourceCulture);
            }
        }
        
        internal static string TrendDock_InitializeDataGridSpreadsheet_Watt_Min {
            get {
                return ResourceManager.GetString("TrendDock_InitializeDataGridSpreadsheet_Watt_Min", resourceCulture);
            }
        }
        
        internal static string TrendListDock_InitializeDataGrid_Trend_Data {
            get {
                return ResourceManager.GetString("TrendListDock_InitializeDataGrid_Trend_Data", resourceCulture);
            }
        }
        
        internal static string ValueDock_InitializeDataGrid_Amps_AC {
            get {
                return ResourceManager.GetString("ValueDock_InitializeDataGrid_Amps_AC", resourceCulture);
            }
        }
        
        internal static string ValueDock_InitializeDataGrid_Amps_CF {
            get {
                return ResourceManager.GetString("ValueDock_InitializeDataGrid_Amps_CF", resourceCulture);
            }
        }
        
        internal static string ValueDock_InitializeDataGrid_Amps_Mean {
            get {
                return ResourceManager.GetString("ValueDock_InitializeDataGrid_Amps_Mean", resourceCulture);
            }
        }
        
        internal static string ValueDock_InitializeDataGrid_Amps_Peak_High {
            get {
                return ResourceManager.GetString("ValueDock_InitializeDataGrid_Amps_Peak_High", resourceCulture);
            }
        }
        
        internal static string ValueDock_InitializeDataGrid_Amps_Peak_Low {
            get {
                return ResourceManager.GetString("ValueDock_InitializeDataGrid_Amps_Peak_Low", resourceCulture);
            }
        }
        
        internal static string ValueDock_InitializeDataGrid_Amps_RMS {
            get {
                return ResourceManager.GetString("ValueDock_InitializeDataGrid_Amps_RMS", resourceCulture);
            }
        }
        
        internal static string ValueDock_InitializeDataGrid_Amps_THD {
            get {
                return ResourceManager.GetString("ValueDock_InitializeDataGrid_Amps_THD", resourceCulture);
            }
        }
        
        internal static string ValueDock_InitializeDataGrid_Power_Active {
            get {
                return ResourceManager.GetString("ValueDock_InitializeDataGrid_Power_Active", resourceCulture);
            }
        }
        
        internal static string ValueDock_InitializeDataGrid_Power_Apparent {
            get {
                return ResourceManager.GetString("ValueDock_InitializeDataGrid_Power_Apparent", resourceCulture);
            }
        }
        
        internal static string ValueDock_InitializeDataGrid_Power_Factor {
            get {
                return ResourceManager.GetString("ValueDock_InitializeDataGrid_Power_Factor", resourceCulture);
            }
        }
        
        internal static string ValueDock_InitializeDataGrid_Power_Reactive {
            get {
                return ResourceManager.GetString("ValueDock_InitializeDataGrid_Power_Reactive", resourceCulture);
            }
        }
        
        internal static string ValueDock_InitializeDataGrid_Time {
            get {
                return ResourceManager.GetString("ValueDock_InitializeDataGrid_Time", resourceCulture);
            }
        }
        
        internal static string ValueDock_InitializeDataGrid_Volt_AC {
            get {
                return ResourceManager.GetString("ValueDock_InitializeDataGrid_Volt_AC", resourceCulture);
            }
        }
        
        internal static string ValueDock_InitializeDataGrid_Volt_CF {
            get {
                return ResourceManager.GetString("ValueDock_InitializeDataGrid_Volt_CF", resourceCulture);
            }
        }
        
        internal static string ValueDock_InitializeDataGrid_Volt_Mean {
            get {
                return ResourceManager.GetString("ValueDock_InitializeDataGrid_Volt_Mean", resourceCulture);
            }
        }
        
        internal static string ValueDock_InitializeDataGrid_Volt_Peak_High {
            get {
                return ResourceManager.GetString("ValueDock_InitializeDataGrid_Volt_Peak_High", resourceCulture);
            }
        }
        
        internal static string ValueDock_InitializeDataGrid_Volt_Peak_Low {
            get {
                return ResourceManager.GetString("ValueDock_InitializeDataGrid_Volt_Peak_Low", resourceCulture);
            }
        }
        
        internal static string ValueDock_InitializeDataGrid_Volt_RMS {
            get {
                return ResourceManager.GetString("ValueDock_InitializeDataGrid_Volt_RMS", resourceCulture);
            }
        }
        
        internal static string ValueDock_InitializeDataGrid_Volt_THD {
            get {
                return ResourceManager.GetString("ValueDock_InitializeDataGrid_Volt_THD", resourceCulture);
            }
        }
    }
}
