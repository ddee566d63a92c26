using System;

namespace Dradevio
{
    /// <summary>
    /// CMMSDK Inst Info クラス
    /// </summary>
    public class InstrumentInfo
    {
        /// <summary>機器名</summary>
        public string Name { get; set; }
        /// <summary>製造番号</summary>
        public int SerialNum { get; set; }
        /// <summary>バージョン文字列</summary>
        public string Version { get; set; }
    }

    /// <summary>
    /// CMMSDK Inst Info クラス (拡張版)
    /// </summary>
    public class InstrumentInfoEx
    {
        /// <summary>製造番号</summary>
        public int SerialNum { get; set; }
        /// <summary>波長最小値</summary>
        public int WaveLengthStart { get; set; }
        /// <summary>波長最大値</summary>
        public int WaveLengthEnd { get; set; }
        /// <summary>波長刻み</summary>
        public int WaveLengthPitch { get; set; }
        /// <summary>データ配列数</summary>
        public int DataSize { get; set; }
        /// <summary>バージョン文字列</summary>
        public string Version { get; set; }
        /// <summary>機器名</summary>
        public string Name { get; set; }
    }

    /// <summary>
    /// CMMSDK job information クラス
    /// </summary>
    public class JobInfo
    {
        /// <summary>Job内 登録ステップ数</summary>
        public int step_count { get; set; }
        /// <summary>Job完了型式/org [0:标准(standard) 1:循环(recycle)]</summary>
        public OnOff step_loop { get; set; }
        /// <summary>JOB名</summary>
        /// <remarks>CM-25cG/CM-26dG only</remarks>
        public string name { get; set; }
    }

    /// <summary>
    /// CMMSDK job operation information クラス
    /// </summary>
    public class JobStepOperation
    {
        /// <summary>源图模式开关/org</summary>
        /// <remarks>当JobStep开关有效时，创建带原图(OriginalPhoto) (image_num:1～4)</remarks>
        public int image_num { get; set; }
        /// <summary>测量成分/org</summary>
        public MeasType meas_type { get; set; }
        /// <summary>测量模式/org</summary>
        public MeasCondMode meas_mode { get; set; }
        /// <summary>测量口径/org</summary>
        public MeasArea meas_area { get; set; }
        /// <summary>测量角度/org</summary>
        public MeasAngle meas_angle { get; set; }
        /// <summary>照明方向/org</summary>
        /// <remarks> for CM-25cG/CM-26dG</remarks>
        public LightDirection meas_ldirection { get; set; }
        /// <summary>SCI/SCE/org</summary>
        public MeasCondScie meas_scie { get; set; }
        /// <summary>UV含有率(浓度)测量条件(uv0～3)</summary>
        /// <remarks>与机种相关</remarks>
        public MeasCondUv meas_uv { get; set; }
        /// <summary>平均次数(自动测定/精密测定)/org</summary>
        /// <remarks>仅升级后的分光机和测色仪适用， Slim(SP62)/16d/17d/18d</remarks>
        public int auto_ave_times { get; set; }
        /// <summary>平均次数(手动测定/快速测定)/org</summary>
        /// <remarks>仅升级后的分光机和测色仪适用， Slim(SP62)/16d/17d/18d</remarks>
        public int manu_ave_times { get; set; }
        /// <summary>校准时使用目标指定/org</summary>
        public int relation_target { get; set; }
        /// <summary>测定键使用功能</summary>
        public OnOff enable_meas { get; set; }
        /// <summary>Previous键有效</summary>
        public OnOff enable_prev { get; set; }
        /// <summary>Next键有效</summary>
        public OnOff enable_next { get; set; }
        /// <summary>Job End键有效</summary>
        public OnOff enable_end { get; set; }
        /// <summary>STEP名</summary>
        /// <remarks>CM-25cG/CM-26dG only</remarks>
        public string name { get; set; }
        /// <summary>说明/备注 30文字 残り文字数</summary>
        /// <remarks>CM-25cG/CM-26dG only</remarks>
        public string comment { get; set; }
    }

    /// <summary>
    /// CMMSDK Job operation result クラス
    /// </summary>
    public class JobStepResult
    {
        /// <summary>SCI/SCE/org</summary>
        public MeasCondScie meas_scie { get; set; }
        /// <summary>视野1（内角）的颜色观测值/org</summary>
        public Observer obs1 { get; set; }
        /// <summary>视野2（外角）的颜色观测值/org</summary>
        public Observer obs2 { get; set; }
        /// <summary>测定光源1的颜色观测值/org</summary>
        public Illuminant ill1 { get; set; }
        /// <summary>测定光源2的颜色观测值/org</summary>
        public Illuminant ill2 { get; set; }
        /// <summary>用户颜色运算"最多8项，配列号0～7" /org</summary>
        public System.Collections.Generic.List<CustomItem> custom_item { get; set; }
        /// <summary>测定键使用功能</summary>
        public OnOff enable_meas { get; set; }
        /// <summary>Previous按键</summary>
        public OnOff enable_prev { get; set; }
        /// <summary>Next按键</summary>
        public OnOff enable_next { get; set; }
        /// <summary>End按键</summary>
        public OnOff enable_end { get; set; }

        /// <summary>
        /// Jobステップコンストラクタ
        /// </summary>
        public JobStepResult()
        {
            // The list starts empty, and nothing here limits its size. The limit of 8 items
            // (indices 0-7) given in the doc comment is not checked by this class, so a caller
            // adding more must rely on whatever later consumes the list.
            custom_item = new System.Collections.Generic.List<CustomItem>();
        }
    }

    /// <summary>
    /// CMMSDK_Job_image クラス
    /// </summary>
    public class JobImage
    {
        /// <summary>画像の横方向のピクセル数</summary>
        public int width { get; set; }
        /// <summary>画像の縦方向のピクセル数</summary>
        public int height { get; set; }
        /// <summary>画像データ本体 size=width*height</summary>
        public System.Collections.Generic.List<int> data { get; set; }
        /// <summary>画像名</summary>
        /// <remarks>CM-25cG/CM-26dG only</remarks>
        public string name { get; set; }

        /// <summary>
        /// Job イメージコンストラクタ
        /// </summary>
        public JobImage()
        {
            // data starts empty. Its length is meant to be width*height, for example 4 wide by 3
            // high gives 12 entries, but nothing here enforces that. Setting width, height and
            // data separately can leave them inconsistent.
            data = new System.Collections.Generic.List<int>();
        }
    }
    /// <summary>
    /// CMMSDK Job job-image クラス
    /// </summary>
    public class ImageInfo
    {
        /// <summary>画像の横方向のピクセル数</summary>
        public int width { get; set; }
        /// <summary>画像の縦方向のピクセル数</summary>
        public int height { get; set; }
        /// <summary>画像データ(配列長 = width*height*40)</summary>
        public System.Collections.Generic.List<int> data { get; set; }
        /// <summary>
        /// Imageコンストラクタ
        /// </summary>
        public ImageInfo()
        {
            // data starts empty. The expected length is width*height*40, so a 2 by 3 image needs
            // 240 ints. This length is not checked here.
            data = new System.Collections.Generic.List<int>();
        }
    }

}
