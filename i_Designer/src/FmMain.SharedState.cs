/*
 * Holds process-wide static state on FmMain, a JSON-based object differ, and DevExpress control
 * subclasses. The FmMain fields are static, so every reader sees one shared copy: bus lists per
 * series, kept apart for project and online use, plus flags, IDs and names for the current session
 * and for uploads. JsonDiffUtil serializes two objects to JToken trees and walks them in step,
 * recording a Change for each added, removed or differing node under a dotted, indexed path.
 * DiagramControlEx supplies DiagramControlViewInfoEx and DiagramAdornerFactoryEx, and that factory
 * builds DiagramSelectionAdornerEx from the view info; MyImageSlider swaps in a view info whose
 * arrows stay fully opaque.
 */
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using i_Designer.ENUMS;
using i_Designer.Service;
using i_Designer.Service.ModuleSettingService.Models.CSeries;
using i_Designer.Service.ModuleSettingService.Models.GXSeries;
using i_Designer.Service.ModuleSettingService.Models.MSeries;
using i_Designer.Service.ModuleSettingService.Models.NemoSeries;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Management;
using System.Windows.Forms;
using Form = System.Windows.Forms.Form;

namespace i_Designer
{
    /// <summary>
    /// 主表單
    /// </summary>
    public partial class FmMain : RibbonForm
    {
        #region [模組專案].[MSeries]
        /// <summary>
        /// M-Series專案用
        /// </summary>
        public static List<MSeriesBus> m_MSeriesProjectBus = new List<MSeriesBus>();
        /// <summary>
        /// C-Series專案用
        /// </summary>
        public static List<CSeriesBus> m_CSeriesProjectBus = new List<CSeriesBus>();
        /// <summary>
        /// GX-Series專案用
        /// </summary>
        public static List<GXSeriesBus> m_GXSeriesProjectBus = new List<GXSeriesBus>();
        /// <summary>
        /// Nemo-Series專案用
        /// </summary>
        public static List<NemoSeriesBus> m_NemoSeriesProjectBus = new List<NemoSeriesBus>();

        /// <summary>
        /// M-Series線上用
        /// </summary>
        public static List<MSeriesBus> m_MSeriesOnlineBus = new List<MSeriesBus>();
        /// <summary>
        /// C-Series線上用
        /// </summary>
        public static List<CSeriesBus> m_CSeriesOnlineBus = new List<CSeriesBus>();
        /// <summary>
        /// Nemo-Series線上用
        /// </summary>
        public static List<NemoSeriesBus> m_NemoSeriesOnlineBus = new List<NemoSeriesBus>();
        /// <summary>
        /// GX-Series線上用
        /// </summary>
        public static List<GXSeriesBus> m_GXSeriesOnlineBus = new List<GXSeriesBus>();
        #endregion

        #region 是否有進行變更作業
        /// <summary>
        /// 是否有進行變更作業
        /// </summary>
        public static bool IsChangeValue = false;
        #endregion

        #region [判斷回讀參數個數是否超過容量]
        /// <summary>
        /// 判斷回讀參數個數是否超過容量
        /// </summary>
        public static bool IsOverByteLimit = false;
        #endregion

        #region 判斷目前屬於哪段菜單
        /// <summary>
        /// 判斷目前屬於哪段菜單
        /// </summary>
        public static Feature_ENUM CurrentFeature = Feature_ENUM.None;
        #endregion

        #region 確認是否為線上關閉的
        /// <summary>
        /// Static like the other fields here, so one value is shared by all callers; it holds NONE
        /// until some code assigns a mode.
        /// </summary>
        public static OnlineMode currentOnlineMode = OnlineMode.NONE;
        #endregion

        #region 掃描到的模塊ID
        /// <summary>
        /// 掃描到的模塊ID
        /// </summary>
        public static byte CurrentModbusID = 0;
        #endregion

        #region 讀取掃描到的
        /// <summary>
        /// 讀取掃描到的[耦合器名稱]
        /// </summary>
        public static string CurrentOnlineCouplerName = string.Empty;
        /// <summary>
        /// 讀取掃描到的[模塊名稱]
        /// </summary>
        public static string CurrentOnlineModuleName = string.Empty;
        /// <summary>
        /// 線上時候讀取掃描到的[耦合器GUID]
        /// </summary>
        public static string CurrentOnlineGUID = string.Empty;
        /// <summary>
        /// 線上時候讀取掃描到的[耦合器韌體版本]
        /// </summary>
        public static string CurrentOnlineCouplerFirmwareVersion = string.Empty;
        /// <summary>
        /// 專案時候讀取掃描到的[耦合器名稱]
        /// </summary>
        public static string CurrentProjectCouplerName = string.Empty;
        /// <summary>
        /// 專案時候讀取掃描到的[模塊GUID]
        /// </summary>
        public static string CurrentProjectGUID = string.Empty;
        #endregion

        #region [是否有上傳作業中的 && 是否這次上面有成功]
        /// <summary>
        /// Both upload flags are static; uploading starts false and uploadSuccessfully starts true,
        /// so before any upload has run the last result reads as a success.
        /// </summary>
        public static bool uploading = false;
        public static bool uploadSuccessfully = true;

        #endregion
    }
    /// <summary>
    /// Stateless helper: every call builds its own token trees and output list, so calls do not
    /// affect each other.
    /// </summary>
    public static class JsonDiffUtil
    {
        /// <summary>異動類型</summary>
        public enum ChangeKind
        {
            /// <summary>新增節點</summary>
            Added = 1,
            /// <summary>遺失節點</summary>
            Removed = 2,
            /// <summary>值不同</summary>
            Modified = 0
        }

        /// <summary>差異容器</summary>
        public sealed class Change
        {
            /// <summary>層級路徑</summary>
            public string Path { get; set; }
            /// <summary>異動類型</summary>
            public ChangeKind Kind { get; set; }
            /// <summary>舊值摘要</summary>
            public string OldValue { get; set; }
            /// <summary>新值摘要</summary>
            public string NewValue { get; set; }

            /// <summary>
            /// Kind is left-aligned in eight characters, so a change with Kind Modified, Path
            /// Speed, OldValue 1 and NewValue 2 prints "Modified Speed : 1 -&gt; 2"; a null
            /// OldValue prints as empty text.
            /// </summary>
            public override string ToString()
                => $"{Kind,-8} {Path} : {OldValue} -> {NewValue}";
        }
        /// <summary>比對兩個物件，回傳所有差異</summary>
        /// <param name="oldObj">舊物件</param>
        /// <param name="newObj">新物件</param>
        /// <param name="ignorePaths">要忽略的路徑</param>
        
        #region [分開比對]
        public static List<Change> Diff(object oldObj,
                                object newObj,
                                IEnumerable<string> ignorePaths = null)
        {
            // 先轉到 JSON Token
            JToken jOld = oldObj == null ? null : JToken.FromObject(oldObj);
            // FromObject serializes with Newtonsoft's default settings; a null input stays a C#
            // null, so the root is then reported as Added or Removed, and two nulls give an empty
            // list.
            JToken jNew = newObj == null ? null : JToken.FromObject(newObj);

            var output = new List<Change>();
            // Ignore entries must match a full path exactly, ignoring case, in the form built
            // below, such as Bus.Items[2].Name; an ignored path skips its whole subtree, because
            // DiffTokens returns before recursing.
            var ignores = new HashSet<string>(ignorePaths ?? Array.Empty<string>(),
                                              StringComparer.OrdinalIgnoreCase);

            // The root path starts empty, so top-level property names get no leading dot and a
            // root array gives paths like [0].
            DiffTokens(jOld, jNew, "", output, ignores);
            return output;
        }

        public static bool JsonDeepEqual<T>(T x, T y)
        {
            // ReferenceEquals also covers two nulls, so those count as equal; exactly one null is
            // unequal.
            if (ReferenceEquals(x, y)) return true;
            if (x is null || y is null) return false;

            JToken jx = JToken.FromObject(x);   // 整顆轉 JToken
            JToken jy = JToken.FromObject(y);

            // Unlike Diff, this takes no ignore paths and reports only whether any node differs,
            // not where.
            return JToken.DeepEquals(jx, jy);   // 只要有一因節點不同即 false
        }
        /// <summary>遞迴比較</summary>
        private static void DiffTokens(JToken a,
                                       JToken b,
                                       string path,
                                       List<Change> output,
                                       HashSet<string> ignores)
        {
            // 若被忽略就直接 return
            if (ignores.Contains(path)) return;

            // null 判斷
            if (a == null && b == null) return;
            // C# null here means the property or element is missing on that side; a property whose
            // value is JSON null is a JValue of type Null instead, so old null against new 5
            // reaches the type check and is reported as Modified, not Added.
            if (a == null)
            {
                output.Add(NewChange(path, ChangeKind.Added, null, Summ(b)));
                return;
            }
            if (b == null)
            {
                output.Add(NewChange(path, ChangeKind.Removed, Summ(a), null));
                return;
            }

            // 型別不同也算異動
            if (a.Type != b.Type)
            {
                // Type differences are reported without looking inside: Integer 1 against Float
                // 1.0 gives Modified with summaries "1" and "1.0", and an object replaced by an
                // array gives a single Change for the whole node.
                output.Add(NewChange(path, ChangeKind.Modified, Summ(a), Summ(b)));
                return;
            }

            switch (a.Type)
            {
                case JTokenType.Object:
                    var objA = (JObject)a;
                    var objB = (JObject)b;
                    // 涵蓋兩邊所有屬性（聯集）
                    foreach (var name in objA.Properties().Select(p => p.Name)
                                       .Concat(objB.Properties().Select(p => p.Name))
                                       .Distinct(StringComparer.OrdinalIgnoreCase))
                    {
                        var propA = objA.Property(name,
                                    System.StringComparison.OrdinalIgnoreCase);
                        var propB = objB.Property(name,
                                    System.StringComparison.OrdinalIgnoreCase);

                        // With path Bus and name Id the child path is Bus.Id; at the root it is
                        // just Id.
                        string childPath = string.IsNullOrEmpty(path)
                                         ? name
                                         : $"{path}.{name}";
                        DiffTokens(propA?.Value, propB?.Value, childPath,
                                   output, ignores);
                    }
                    break;

                case JTokenType.Array:
                    var arrA = (JArray)a;
                    var arrB = (JArray)b;
                    // Elements are paired by index, not by content, so inserting at the front
                    // shifts everything: old [1,2] against new [0,1,2] gives Modified [0] 1->0,
                    // Modified [1] 2->1 and Added [2] 2.
                    int minCount = Math.Min(arrA.Count, arrB.Count);

                    // 先比對相同索引範圍
                    for (int i = 0; i < minCount; i++)
                        DiffTokens(arrA[i], arrB[i], $"{path}[{i}]", output, ignores);

                    // 剩餘新增
                    for (int i = minCount; i < arrB.Count; i++)
                        output.Add(NewChange($"{path}[{i}]", ChangeKind.Added,
                                             null, Summ(arrB[i])));

                    // 剩餘刪除
                    for (int i = minCount; i < arrA.Count; i++)
                        output.Add(NewChange($"{path}[{i}]", ChangeKind.Removed,
                                             Summ(arrA[i]), null));
                    break;

                // Primitive tokens such as strings, numbers, booleans and JSON null are compared
                // by value here, since equal types have already been confirmed above.
                default:
                    // 最底層純值比較
                        if (!JToken.DeepEquals(a, b))
                         output.Add(NewChange(path, ChangeKind.Modified,
                                             Summ(a), Summ(b)));
                    break;
            }
        }

        private static Change NewChange(string path, ChangeKind kind,
                                        string oldV, string newV)
            => new Change { Path = path, Kind = kind, OldValue = oldV, NewValue = newV };

        /// <summary>
        /// 回傳 JToken 的一行摘要文字
        /// </summary>
        private static string Summ(JToken t)
        {
            // Returning null keeps the missing side of an Added or Removed change empty.
            if (t == null) return null;

            // 直接取值，而非完整 JSON
            string raw = t.Type == JTokenType.String
                       ? (string)t
                       : t.ToString(Formatting.None);

            // String tokens are cast to their raw text without quotes, so the string "5" and the
            // integer 5 both summarize as 5. Text longer than 200 characters is cut to 200 and an
            // ellipsis is added, so a 250-character value becomes 201 characters.
            return raw.Length > 200 ? raw.Substring(0, 200) + "…" : raw;
        }
        #endregion

    }
    #region [還沒用到的控制項1] DiagramControl實作成圖控
    /// <summary>
    /// DiagramControl實作成圖控
    /// </summary>
    public class DiagramControlEx : DevExpress.XtraDiagram.DiagramControl, DevExpress.Diagram.Core.IDiagramControl
    {
        /// <summary>
        /// The adorner factory casts GetViewInfo() to DiagramControlViewInfoEx, so without this
        /// override that cast would throw InvalidCastException.
        /// </summary>
        protected override DevExpress.XtraDiagram.ViewInfo.DiagramControlViewInfo CreateViewInfo()
        {
            return new DiagramControlViewInfoEx(this);
        }
        /// <summary>
        /// Explicit interface implementation, so the diagram core gets DiagramAdornerFactoryEx when
        /// it asks this control for adorners.
        /// </summary>
        DevExpress.Diagram.Core.IAdornerFactory DevExpress.Diagram.Core.IDiagramControl.CreateAdornerFactory()
        {
            return new DiagramAdornerFactoryEx(this);
        }
        /// <summary>
        /// Empty override: the base double-click handler is not called, so double-clicking a
        /// toolbox item does nothing here.
        /// </summary>
        protected override void OnToolboxItemDoubleClick(object sender, DevExpress.XtraToolbox.ToolboxItemDoubleClickEventArgs e)
        {

        }
    }
    #endregion

    #region [還沒用到的控制項2] DiagramControlViewInfo實作視圖資訊
    /// <summary>
    /// DiagramControlViewInfo實作視圖資訊
    /// </summary>
    public class DiagramControlViewInfoEx : DevExpress.XtraDiagram.ViewInfo.DiagramControlViewInfo
    {
        public DiagramControlViewInfoEx(DevExpress.XtraDiagram.DiagramControl owner) : base(owner) { }

        /// <summary>
        /// Wraps GetRotationGrip so the adorner factory can read the rotation grip through this
        /// type.
        /// </summary>
        public virtual DevExpress.XtraDiagram.Base.RotationGripViewInfo GetRotationGripEx()
        {
            return GetRotationGrip();
        }
        /// <summary>
        /// Gives this view info DiagramDefaultAppearancesEx, so the insert-target border color it
        /// uses is transparent.
        /// </summary>
        protected override DevExpress.XtraDiagram.DiagramDefaultAppearances CreateDefaultAppearances()
        {
            return new DiagramDefaultAppearancesEx(LookAndFeel);
        }
    }
    #endregion

    #region [還沒用到的控制項3] DiagramAdornerFactory實作圖面修飾語工廠
    /// <summary>
    /// DiagramAdornerFactory實作圖面修飾語工廠
    /// </summary>
    public class DiagramAdornerFactoryEx : DevExpress.XtraDiagram.Adorners.DiagramAdornerFactory, DevExpress.Diagram.Core.IAdornerFactory
    {
        public DiagramAdornerFactoryEx(DevExpress.XtraDiagram.DiagramControl diagram) : base(diagram) { }
        DevExpress.Diagram.Core.IAdorner<DevExpress.Diagram.Core.ISelectionAdorner> DevExpress.Diagram.Core.IAdornerFactory.CreateSelectionAdorner(DevExpress.Diagram.Core.DefaultSelectionLayerHandler handler, double? selectionMargin)
        {
            // Passes a 6 by 6 grip size, the control's multi-select state and the rotation grip
            // from the cast view info into each new selection adorner.
            return GetController().Create(x => new DiagramSelectionAdornerEx(handler, selectionMargin, new System.Drawing.SizeF(6, 6), Diagram.IsMultipleSelection(), ((DiagramControlViewInfoEx)GetViewInfo()).GetRotationGripEx(), x));
        }
    }
    #endregion

    #region [還沒用到的控制項4] DiagramSelectionAdorner實作圖面選取區
    /// <summary>
    /// DiagramSelectionAdorner實作圖面選取區
    /// </summary>
    public class DiagramSelectionAdornerEx : DevExpress.XtraDiagram.Adorners.DiagramSelectionAdorner
    {
        /// <summary>
        /// gripSize and rotationGrip are accepted but not passed on; the base constructor gets only
        /// the handler, margins, multi-select flag and controller.
        /// </summary>
        public DiagramSelectionAdornerEx(DevExpress.Diagram.Core.DefaultSelectionLayerHandler layerHandler, double? margins, System.Drawing.SizeF gripSize, bool isMultiSelection, DevExpress.XtraDiagram.Base.RotationGripViewInfo rotationGrip, DevExpress.XtraDiagram.Adorners.IAdornerController controller) : base(layerHandler, margins, isMultiSelection, controller) { }

        /// <summary>
        /// The base selection is drawn first, and then a 4-pixel rectangle in the color (226, 54,
        /// 66) is drawn over the adorner's display bounds, so it sits on top.
        /// </summary>
        public override void Draw(DevExpress.Utils.Drawing.GraphicsCache cache, DevExpress.XtraDiagram.ViewInfo.DiagramControlViewInfo ViewInfo)
        {
            base.Draw(cache, ViewInfo);
            var args = new DevExpress.XtraDiagram.Paint.DiagramSelectionAdornerObjectInfoArgs();
            args.Cache = cache;
            args.Initialize(ViewInfo, ViewInfo.DefaultAppearances, this);
            args.Graphics.DrawRectangle(args.Cache.GetPen(System.Drawing.Color.FromArgb(226, 54, 66), 4), args.DisplayBounds.X, args.DisplayBounds.Y, args.DisplayBounds.Width, args.DisplayBounds.Height);

        }
    }
    #endregion

    #region [還沒用到的控制項5] DiagramDefaultAppearancesEx實作圖控外觀
    /// <summary>
    /// DiagramDefaultAppearancesEx實作 設定圖控外觀
    /// </summary>
    public class DiagramDefaultAppearancesEx : DevExpress.XtraDiagram.DiagramDefaultAppearances
    {
        public DiagramDefaultAppearancesEx(DevExpress.LookAndFeel.UserLookAndFeel lookAndFeel) : base(lookAndFeel) { }

        /// <summary>
        /// Transparent, so the border shown for an insert target is invisible.
        /// </summary>
        public override System.Drawing.Color GetInsertTargetBorderColor()
        {
            return System.Drawing.Color.Transparent;
        }
    }
    #endregion

    #region [還沒用到的控制項6] MyImageSlider實作輪播圖片控制項+箭頭可讓滑鼠隱藏時仍可見
    /// <summary>
    /// 自定義輪播控制項
    /// MyImageSlider實作輪播圖片控制項
    /// </summary>
    public class MyImageSlider : DevExpress.XtraEditors.Controls.ImageSlider
    {
        /// <summary>
        /// Replaces the slider's view info so that its arrows use the fixed opacity from
        /// MyImageSliderViewInfo.
        /// </summary>
        protected override DevExpress.XtraEditors.ViewInfo.BaseStyleControlViewInfo CreateViewInfo()
        {
            return new MyImageSliderViewInfo(this);
        }
    }
    //
    // --------------------------------------------------
    //  自訂 ViewInfo：箭頭透明度永遠 255
    // --------------------------------------------------
    //
    /// <summary>
    /// 自定義輪播控制項
    /// MyImageSliderViewInfo實作箭頭可讓滑鼠隱藏時仍可見
    /// </summary>
    public class MyImageSliderViewInfo : DevExpress.XtraEditors.Controls.ImageSliderViewInfo
    {
        public MyImageSliderViewInfo(DevExpress.XtraEditors.Controls.ImageSlider slider)
            : base(slider) { }

        // 基底原本會依滑鼠顯示狀態計算 255 / 50 / 空白，
        // 這裡直接把 CalcArrowOpacity 改寫掉，永遠回 255。
        protected override float CalcArrowOpacity()
        {
            return 1f;        // 255
        }
    }
    #endregion
}
